/*
 * Holds one dash pattern per banding material uid in a Dictionary keyed by string. The edging
 * drawers read it through the string indexer, so every uid they ask for has to be added first.
 * Enumerating the collection yields the patterns only, without their keys.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Wraps a private Dictionary, so the standard rules apply: a null key throws
    /// ArgumentNullException and keys compare by the default ordinal, case-sensitive string
    /// comparer.
    /// </summary>
    public class EdgingDashPatterns : IEdgingDashPatterns
    {
        private readonly Dictionary<string,IDashPattern> dashPatterns;
        public EdgingDashPatterns()
        {
            this.dashPatterns = new Dictionary<string, IDashPattern>();
        }
        #region IEdgingDashPatterns Members

        public void Add(KeyValuePair<string, IDashPattern> item)
        {
            // Goes through Dictionary.Add, so a key already present throws ArgumentException
            // instead of replacing the pattern.
            this.dashPatterns.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.dashPatterns.Clear();
        }

        /// <summary>
        /// Only the key is checked: a pair whose key is present counts as contained even when its
        /// pattern differs.
        /// </summary>
        public bool Contains(KeyValuePair<string, IDashPattern> item)
        {
            return this.dashPatterns.ContainsKey(item.Key);
        }

        public int Count
        {
            get { return this.dashPatterns.Count; }
        }

        public bool ContainsKey(string key)
        {
            return this.dashPatterns.ContainsKey(key);  
        }

        /// <summary>
        /// Throws ArgumentException on a duplicate uid; use the indexer setter to overwrite a
        /// pattern.
        /// </summary>
        public void Add(string key, IDashPattern value)
        {
            this.dashPatterns.Add(key, value);
        }

        public bool Remove(string key)
        {
            return this.dashPatterns.Remove(key);
        }

        /// <summary>
        /// Reports only whether the key is present; the pattern that was found is thrown away.
        /// </summary>
        public bool TryGetValue(string key)
        {
            IDashPattern dashPatern;
            return this.dashPatterns.TryGetValue(key, out dashPatern);
        }

        /// <summary>
        /// Reading a missing uid throws KeyNotFoundException; writing adds the entry or replaces
        /// the existing one.
        /// </summary>
        public IDashPattern this[string key]
        {
            get
            {
                return this.dashPatterns[key];
            }
            set
            {
                this.dashPatterns[key] = value;
            }
        }

        public bool Any()
        {
            return this.dashPatterns.Any();           
        }

        public IEnumerable<string> Keys
        {
            get 
            {
                return this.dashPatterns.Keys;
            }
        }

        public ICollection<IDashPattern> Values
        {
            get 
            {
                return this.dashPatterns.Values;
            }
        }

        #endregion

        #region IEnumerable<IDashPattern> Members

        /// <summary>
        /// Walks the Values collection, so patterns come out without the uids that key them.
        /// </summary>
        public IEnumerator<IDashPattern> GetEnumerator()
        {
            return this.dashPatterns.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
