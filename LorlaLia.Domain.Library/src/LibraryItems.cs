/*
 * Holds the library's item list and the current selection, and re-raises every change to the list
 * through its own CollectionChanged event. InsertItems adds each item while the cap allows, then
 * makes the selection every item passed, whether or not it was added. UpdateItem and UpdateByName
 * swap the first match in place and select only the new item. Items flagged as the add-item prompt
 * do not count toward the cap.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using LorlaLia.Domain.Library.Interfaces;
using Microsoft.Practices.Prism;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryItems : ILibraryItems
    {
        private readonly ILorlaLiaEnvironment _environment;        
        private ObservableCollection<ILibraryItem> _selectedItems;        
        public LibraryItems(ILorlaLiaEnvironment environment)
        {
            _environment = environment;
            Items = new ObservableCollection<ILibraryItem>();
            // Only the collection created here is subscribed, so a collection assigned later
            // through the Items setter does not raise CollectionChanged.
            Items.CollectionChanged += LibraryItemsChanged;
        }

        public void InsertItems(IEnumerable<ILibraryItem> items)
        {
            // The sequence is materialized once because it is read twice, once to add and once to
            // select.
            var libraryItems = items as ILibraryItem[] ?? items.ToArray();
            foreach (var libraryItem in libraryItems)
            {
                AddNewItem(libraryItem);
            }
            UpdateSelection(libraryItems);
        }

        private void AddNewItem(ILibraryItem libraryItem)
        {
            // For example, with 8 non-prompt items and no business edition, any further item,
            // prompt or not, is skipped without error.
            if (Items.Count(c => !c.IsAddItemPrompt) >= LibraryLimit)
            {
                return;
            }
            Items.Add(libraryItem);
        }

        public void UpdateSelection(IEnumerable<ILibraryItem> items)
        {
            // Clearing first makes the selection exactly the given items.
            SelectedItems.Clear();
            SelectedItems.AddRange(items);
        }

        public void UpdateItem(ILibraryItem item)
        {
            // Nothing changes when no item has this UID. Otherwise the first match is replaced at
            // its index, which raises a Replace notification.
            if (Items.All(i => i.UID != item.UID)) return;
            var oldItem = Items.First(i => i.UID == item.UID);
            var index = Items.IndexOf(oldItem);
            Items[index] = item;
            UpdateSelection(new List<ILibraryItem> { item });
        }

        public void UpdateByName(ILibraryItem item)
        {
            // Matches on DisplayItem.Name instead, so only the first item with that name is
            // replaced.
            if (Items.All(i => i.DisplayItem.Name != item.DisplayItem.Name)) return;
            var oldItem = Items.First(i => i.DisplayItem.Name == item.DisplayItem.Name);
            var index = Items.IndexOf(oldItem);
            Items[index] = item;
            UpdateSelection(new List<ILibraryItem> { item });
        }

        public void Delete(IEnumerable<ILibraryItem> selectedItems)
        {
            DeleteAndUpdateView(selectedItems);
        }

        private void DeleteAndUpdateView(IEnumerable<ILibraryItem> selectedItems)
        {
            // The copy lets the loop run even when the argument is Items itself. Items not in the
            // list are ignored, and the selection is left as it was.
            foreach (var o in selectedItems.ToList())
            {
                Items.Remove(o);
            }
        }

        public ObservableCollection<ILibraryItem> Items { get; set; }

        public ObservableCollection<ILibraryItem> SelectedItems
        {
            // Created on first read, so it is not null unless null is assigned.
            get { return _selectedItems ?? (_selectedItems = new ObservableCollection<ILibraryItem>()); }
            set { _selectedItems = value; }
        }

        public void Clear()
        {
            Items.Clear();
        }

        private void LibraryItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null) handler(sender, e);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public IEnumerator<ILibraryItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int LibraryLimit
        {
            get
            {
                // Read on every add, so a change of edition applies to the next add.
                return _environment.IsBusinessEditionActive ? 100000 : 8;
            }
        }     
    }
}
