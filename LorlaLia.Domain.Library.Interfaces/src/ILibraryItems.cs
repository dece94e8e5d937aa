/*
 * A notifying collection of library items that also keeps a separate selected set, and supports
 * bulk insert and delete, updating by item or by name, and clearing.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryItems : IEnumerable<ILibraryItem>, INotifyCollectionChanged
    {
        ObservableCollection<ILibraryItem> Items { get; set; }
        ObservableCollection<ILibraryItem> SelectedItems { get; set; }
        void InsertItems(IEnumerable<ILibraryItem> selectedItems);
        void UpdateItem(ILibraryItem item);
        void UpdateByName(ILibraryItem item);
        void Delete(IEnumerable<ILibraryItem> selectedItems);
        void Clear();
    }
}
