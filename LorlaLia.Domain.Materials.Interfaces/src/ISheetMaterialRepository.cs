/*
 * Sheet persistence in layers: the repository works on a caller-owned collection, the source moves
 * sequences to and from a path, and the reader and writer do the same with no path argument.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface ISheetMaterialRepository
    {
        void SaveMaterials(IMaterials<ISheetMaterial> sheetMaterials);
        void LoadMaterials(IMaterials<ISheetMaterial> sheetMaterials);
        void UpdateFromDefaults(IMaterials<ISheetMaterial> sheetMaterials);
    }

    public interface ISheetMaterialRepositorySource
    {
        IEnumerable<ISheetMaterial> Load( string path);
        void Save(IEnumerable<ISheetMaterial> sheetMaterials, string path);
    }

    /// <summary>
    /// Takes no path, so the location is fixed when the implementation is built.
    /// </summary>
    public interface ISheetMaterialRepositoryReader
    {
        IEnumerable<ISheetMaterial> Load();
    }

    /// <summary>
    /// Path-free counterpart of ISheetMaterialRepositorySource.Save.
    /// </summary>
    public interface ISheetMaterialRepositoryWriter
    {
        void Save(IEnumerable<ISheetMaterial> sheetMaterials);
    }
}
