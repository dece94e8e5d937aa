/*
 * Takes a base name and the existing items and returns a name for a new item, as
 * IMaterialFactory.CreateNewBasedOffExistingWithUniqueName needs.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IUniqueMaterialNameGenerator<T> where T:IMaterial
    {
        string GenerateUniqueName(string name, IEnumerable<T> items);
    }
}
