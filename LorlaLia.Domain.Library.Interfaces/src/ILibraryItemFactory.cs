/*
 * Builds library items from display items, with or without a caller-supplied UID, copies them, and
 * adds, finds by name, updates, deletes or clears library entries.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryItemFactory
    {
        ILibraryItem AddToLibrary(ILibraryItem item);
        ILibraryItem GetLibraryItemByName(string name);
        void DeleteLibraryItems(IEnumerable<ILibraryItem> items);
        void UpdateLibraryItem(ILibraryItem item, ILibraryItem original);
        void UpdateByName(ILibraryItem item, ILibraryItem original);
        /// <summary>
        /// Same as the two-argument overload, with an extra publish flag.
        /// </summary>
        void UpdateByName(ILibraryItem item, ILibraryItem original, bool publish);
        ILibraryItem Copy(ILibraryItem item);
        ILibraryItem Create(IDisplayItem item, string uid);
        ILibraryItem Create(IDisplayItem item);
        void Clear();
    }
}
