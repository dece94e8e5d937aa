/*
 * Returns a name, based on the requested one, that is unique among the given items of type T.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
namespace LorlaLia.Domain.Library.Interfaces
{
    public interface IUniqueLibraryItemNameGenerator<T> where T : IDisplayItem
    {
        string GenerateUniqueName(string name, IEnumerable<T> items);
    }
}
