/*
 * Holds generated items in an in-memory list in insertion order, with duplicates allowed, and
 * supports enumeration, clearing and bulk append.
 */
using System.Collections.Generic;
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.GeneratedItems
{
    public class GeneratedItems: IGeneratedItems
    {
        public GeneratedItems()
        {
            _items = new List<IGeneratedItem>();
        }

        private List<IGeneratedItem> _items;

        public IEnumerator<IGeneratedItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Clear()
        {
            _items.Clear();
        }

        public void Add(IGeneratedItem generatedItem)
        {
            _items.Add(generatedItem);
        }

        /// <summary>
        /// Enumerates the other collection and appends its items in order after any items already
        /// held here.
        /// </summary>
        public void AddRange(IGeneratedItems generatedItems)
        {
            _items.AddRange(generatedItems);
        }
    }
}
