/*
 * Holds sheets in the order they were added. It offers only adding, clearing and enumeration, with
 * no removal or index access.
 */
using System.Collections;
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedSheets : IOptimizedSheets
    {
        readonly List<IOptimizedSheet> _sheets;

        public OptimizedSheets()
        {
            _sheets = new List<IOptimizedSheet>();
        }

        public IEnumerator<IOptimizedSheet> GetEnumerator()
        {
            return _sheets.GetEnumerator();
        }

        public void Add(IOptimizedSheet newSheet)
        {
            _sheets.Add(newSheet);
        }

        public void Clear()
        {
            _sheets.Clear();
        }

        /// <summary>
        /// The non-generic enumerator hands off to the generic one, so both walk the same list.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
