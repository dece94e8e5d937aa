using System.Collections;
using System.Collections.Generic;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// The piece names typed into the input items, offered again by their name boxes. A name is held
    /// once, under its lower-cased text, which is the key the item view models remove it by. The
    /// program names no store for these names, so they last for the run: Load starts the set empty
    /// and Save keeps nothing beyond it.
    /// </summary>
    public class PieceNameAutoCompleteItems : IAutoCompleteItems
    {
        private readonly Dictionary<string, IAutoCompleteItem> _items = new Dictionary<string, IAutoCompleteItem>();

        public void Add(string data)
        {
            var key = data.ToLower();
            if (!_items.ContainsKey(key))
            {
                _items.Add(key, new AutoCompleteItem(data));
            }
        }

        public void Load()
        {
            _items.Clear();
        }

        public void Save()
        {
        }

        public void Remove(string key)
        {
            _items.Remove(key);
        }

        public IEnumerator<IAutoCompleteItem> GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
