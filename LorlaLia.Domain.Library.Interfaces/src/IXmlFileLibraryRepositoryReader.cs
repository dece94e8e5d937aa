/*
 * Reads library items from the file at a given path.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Library.Interfaces
{
    public interface IXmlFileLibraryRepositoryReader
    {
        IEnumerable<ILibraryItem> GetItems(string path);
    }
}
