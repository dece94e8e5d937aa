/*
 * Persists library items by saving one, replacing an original with its edited item, or removing
 * several.
 */
using System.Collections.Generic;


namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryRepositoryWriter
    {
        void Save(ILibraryItem item);
        void Update(ILibraryItem item, ILibraryItem original);
        void RemoveItems(IEnumerable<ILibraryItem> items);
    }
}
