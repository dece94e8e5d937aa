/*
 * Splits edging persistence in two: the repository fills or saves a caller-owned IMaterials
 * collection, while the source reads and writes plain sequences at a given path.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IEdgingMaterialRepository
    {
        /// <summary>
        /// Each method works on the collection passed in and returns nothing, so results arrive
        /// only through that collection.
        /// </summary>
        void SaveMaterials(IMaterials<IEdgingMaterial> edgingMaterials);
        void LoadMaterials(IMaterials<IEdgingMaterial> edgingMaterials);
        void UpdateFromDefaults(IMaterials<IEdgingMaterial> edgingMaterials);
    }

    public interface IEdgingMaterialRepositorySource
    {
        IEnumerable<IEdgingMaterial> Load(string path);
        void Save(IEnumerable<IEdgingMaterial> edgingMaterials, string path);
    }
}
