/*
 * Wraps a string-keyed dictionary of dash patterns, which the edging drawer indexes by edging
 * material id. It exposes add, remove, lookup, count and key and value views, and enumerating it
 * yields only the patterns.
 */
namespace LorlaLia.OptimizationRender
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Interfaces;

    public class EdgingDashPatterns : IEdgingDashPatterns
    {
        private readonly Dictionary<string, IDashPattern> dashPatternsDictionary;

        public EdgingDashPatterns()
        {
            this.dashPatternsDictionary = new Dictionary<string, IDashPattern>();
        }

        public void Add(KeyValuePair<string, IDashPattern> item)
        {
            // A key already present throws ArgumentException, the same as with the two-argument
            // Add.
            this.dashPatternsDictionary.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.dashPatternsDictionary.Clear();
        }

        public bool Contains(KeyValuePair<string, IDashPattern> item)
        {
            // Matches on key only; the pattern carried in item is ignored.
            return this.dashPatternsDictionary.ContainsKey(item.Key);
        }

        public int Count
        {
            get
            {
                return this.dashPatternsDictionary.Count;
            } 
        }

        public bool ContainsKey(string key)
        {
            return this.dashPatternsDictionary.ContainsKey(key);
        }

        public void Add(string key, IDashPattern value)
        {
            this.dashPatternsDictionary.Add(key, value);
        }

        public bool Remove(string key)
        {
            return this.dashPatternsDictionary.Remove(key);
        }

        /// <summary>
        /// Reports only whether the key exists; the found pattern is discarded.
        /// </summary>
        public bool TryGetValue(string key)
        {
            IDashPattern value;

            return this.dashPatternsDictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// Setting replaces any existing pattern for the key; getting a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public IDashPattern this[string key]
        {
            set { this.dashPatternsDictionary[key] = value; }
            get { return this.dashPatternsDictionary[key]; }
        }

        public bool Any()
        {
            return this.dashPatternsDictionary.Any();
        }

        public IEnumerable<string> Keys
        {
            get { return this.dashPatternsDictionary.Keys; }
        }

        public ICollection<IDashPattern> Values
        {
            get { return this.dashPatternsDictionary.Values; }
        }

        /// <summary>
        /// Enumerates the values rather than key/value pairs, so foreach sees IDashPattern items
        /// only.
        /// </summary>
        public IEnumerator<IDashPattern> GetEnumerator()
        {
            return this.dashPatternsDictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
