/*
 * Hardware persistence in two layers: the repository loads, saves or refreshes a caller-owned
 * IMaterials collection, and the source moves sequences of items to and from a path.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IHardwareMaterialRepository
    {
        void LoadMaterials(IMaterials<IHardwareMaterial> hardwareMaterials);
        void SaveMaterials(IMaterials<IHardwareMaterial> hardwareMaterials);
        void UpdateFromDefaults(IMaterials<IHardwareMaterial> hardwareMaterials);
    }

    /// <summary>
    /// Load returns items rather than filling a collection, so a caller chooses where they go.
    /// </summary>
    public interface IHardwareMaterialRepositorySource
    {
        IEnumerable<IHardwareMaterial> Load( string path);
        void Save(IEnumerable<IHardwareMaterial> hardwarematerials, string path);
    }
}
