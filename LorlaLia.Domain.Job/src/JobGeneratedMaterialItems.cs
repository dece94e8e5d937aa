/*
 * Keeps an in-memory list of generated items that can be added to, cleared and enumerated;
 * GetGeneratedMaterialItems and the enumerators all expose that same list.
 */
using System.Collections.Generic;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobGeneratedMaterialItems : IEnumerable<IGeneratedItem>, IJobGeneratedMaterialItems
    {
        #region Members

        /// <summary>
        /// Created once in the constructor and never replaced, so Clear empties the list in place.
        /// </summary>
        private readonly List<IGeneratedItem> _generatedItems;

        #endregion Members

        public JobGeneratedMaterialItems()
        {
            _generatedItems = new List<IGeneratedItem>();
        }

        #region Operations

        public void Clear()
        {
            _generatedItems.Clear();
        }

        public void Add(IGeneratedItem generatedItem)
        {
            _generatedItems.Add(generatedItem);
        }

        public IEnumerable<IGeneratedItem> GetGeneratedMaterialItems()
        {
            // Returns the list itself, not a copy, so later Add or Clear calls are visible to
            // anyone still holding the result.
            return _generatedItems;
        }

        #endregion Operations

        #region IEnumerable Members

        public IEnumerator<IGeneratedItem> GetEnumerator()
        {
            // A List enumerator throws InvalidOperationException if Add or Clear is called while
            // enumeration is in progress.
            return _generatedItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic interface call is forwarded to the typed enumerator, so both paths
            // iterate the same list.
            return GetEnumerator();
        }

        #endregion
    }
}
