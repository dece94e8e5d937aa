/*
 * Keeps a list of cuts in the order they were added, allows duplicates, and offers enumeration,
 * Add and Clear.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class Cuts : ICuts
    {
        readonly List<ICut> collection;

        public Cuts()
        {
            collection = new List<ICut>();
        }

        public IEnumerator<ICut> GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator hands off to the list's generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Clear()
        {
            collection.Clear();
        }

        public void Add(ICut cut)
        {
            collection.Add(cut);
        }

        /// <summary>
        /// Recomputed on every read by summing each cut's Length, and an empty collection gives 0.
        /// </summary>
        public double TotalLength
        {
            get
            {
                return collection.Sum(x => x.Length);                                
            }
        }        
    }

}
