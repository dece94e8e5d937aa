/*
 * Loads the whole library as a sequence of items, taking no arguments.
 */
using System.Collections.Generic;


namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryRepositoryReader
    {
        IEnumerable<ILibraryItem> Load();
    }
}
