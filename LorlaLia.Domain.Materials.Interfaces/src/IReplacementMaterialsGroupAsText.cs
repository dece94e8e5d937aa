/*
 * Collects missing materials as name and UID pairs in three lists, one each for sheets, edging and
 * hardware, and reports whether any were added. AddMaterialsGroupAsTest merges a whole other group
 * into this one.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IReplacementMaterialsGroupAsText
    {
        void AddMaterialsGroupAsTest(
            IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText);
        void AddSheetMaterial(MaterialLookup material);
        void AddHardwareMaterial(MaterialLookup material);
        void AddEdgingMaterial(MaterialLookup material);
        IEnumerable<MaterialLookup> SheetMaterials { get; }
        IEnumerable<MaterialLookup> EdgingMaterials { get; }
        IEnumerable<MaterialLookup> HardwareMaterials { get; }
        /// <summary>
        /// Read-only, so the answer rests on whatever has been added through the Add methods.
        /// </summary>
        bool HasMaterials { get; }
    }
}
