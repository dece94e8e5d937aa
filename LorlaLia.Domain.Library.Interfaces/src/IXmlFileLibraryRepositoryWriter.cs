/*
 * Saves or removes library items in the file at a given path, and generates a file name for a
 * single item.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Library.Interfaces
{
    public interface IXmlFileLibraryRepositoryWriter
    {
        void Save(IEnumerable<ILibraryItem> items, string path);
        void RemoveItems(IEnumerable<ILibraryItem> items, string path);
        string GenerateFileName(ILibraryItem item);
    }
}
