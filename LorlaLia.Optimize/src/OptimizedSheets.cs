/*
 * Keeps optimised sheets in a list in the order they were added, and lets callers enumerate, add
 * and clear them. Both the generic and non-generic enumerators come from that list.
 */
using LorlaLia.Optimize.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace LorlaLia.Optimize
{
    public class OptimizedSheets : IOptimizedSheets
    {
        #region Fields (1)

        private readonly List<IOptimizedSheet> _sheets;

        #endregion Fields

        #region Constructors (1)

        public OptimizedSheets()
        {
            _sheets = new List<IOptimizedSheet>();
        }

        #endregion Constructors

        #region Methods (4)

        // Public Methods (3)

        public IEnumerator<IOptimizedSheet> GetEnumerator()
        {
            // List enumerators throw InvalidOperationException if Add or Clear runs during
            // enumeration.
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

        // Private Methods (1)

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards to the generic enumerator so both views read the same list.
            return GetEnumerator();
        }

        #endregion Methods
    }
}
