/*
 * Generic source that returns, through GetMaterials, a sequence of materials of one IMaterial
 * subtype.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface IMaterialsSource<T> where T : IMaterial
    {
        IEnumerable<T> GetMaterials();
    }
}
