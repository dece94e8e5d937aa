/*
 * The library items whose name holds the filter text, whatever its case, sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Library.Interfaces;

namespace LorlaLia.InputItems
{
    public class LibraryItemsFilterer
    {
        public IEnumerable<ILibraryItem> Filter(IEnumerable<ILibraryItem> libraryItems, string filterText)
        {
            return libraryItems.Where(c => c.DisplayItem.Name.ToLower().Contains(filterText.ToLower()))
                               .OrderBy(c => c.DisplayItem.Name);
        }
    }
}
