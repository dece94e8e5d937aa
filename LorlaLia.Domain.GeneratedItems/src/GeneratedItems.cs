/*
 * Holds generated items in a list in insertion order and exposes them only for enumeration, adding
 * and clearing. Duplicates and null entries are stored as given. Changing the list while it is
 * being enumerated makes the enumerator throw, as with List.
 */
#region Usings ---------------------------------------------------------------------------------------

using System.Collections.Generic;
using LorlaLia.Domain.GeneratedItems.Interfaces;

#endregion

namespace LorlaLia.Domain.GeneratedItems {

    public class GeneratedItems : IGeneratedItems {
        #region Members

        private List<IGeneratedItem> _items;

        #endregion
        #region Constructors -------------------------------------------------------------------------

        public GeneratedItems()
            {
            _items = new List<IGeneratedItem>();
        }

        #endregion

        #region IGeneratedItems Implementation--------------------------------------------------------

        public IEnumerator<IGeneratedItem> GetEnumerator() {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public void Clear() {
            _items.Clear();
        }

        public void Add(IGeneratedItem generatedItem) {
            _items.Add(generatedItem);
        }

        /// <summary>
        /// Appends the other collection's items in their enumeration order.
        /// </summary>
        public void AddRange(IGeneratedItems generatedItems) { 
            _items.AddRange(generatedItems);
        }

        #endregion    
    }
}
