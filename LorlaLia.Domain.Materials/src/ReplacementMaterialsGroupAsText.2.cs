/*
 * Collects name/UID pairs in three separate sets: sheet, edging and hardware. Each Add method
 * skips a pair whose Name and UID both match an entry already in that set. AddMaterialsGroupAsTest
 * merges another group through those same methods, so duplicates across groups collapse.
 * HasMaterials tells the caller whether anything was collected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class ReplacementMaterialsGroupAsText : IReplacementMaterialsGroupAsText
    {
        private readonly HashSet<MaterialLookup> _sheetMaterials;
        private readonly HashSet<MaterialLookup> _edgingMaterials;
        private readonly HashSet<MaterialLookup> _hardwareMaterials;

        public ReplacementMaterialsGroupAsText()
        {
            _sheetMaterials = new HashSet<MaterialLookup>();
            _edgingMaterials = new HashSet<MaterialLookup>();
            _hardwareMaterials = new HashSet<MaterialLookup>();
        }

        public void AddMaterialsGroupAsTest(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText)
        {
            // A null group is ignored rather than treated as an error.
            if(replacementMaterialsGroupAsText == null)
                return;

            foreach (var materialLookup in replacementMaterialsGroupAsText.EdgingMaterials)
                AddEdgingMaterial(materialLookup);

            foreach (var materialLookup in replacementMaterialsGroupAsText.HardwareMaterials)
                AddHardwareMaterial(materialLookup);

            foreach (var materialLookup in replacementMaterialsGroupAsText.SheetMaterials)
                AddSheetMaterial(materialLookup);
        }

        public void AddSheetMaterial(MaterialLookup material)
        {
            // Duplicates are detected by comparing Name and UID directly, whatever equality
            // MaterialLookup itself defines. Example: adding ("Oak", "7") twice stores it once,
            // while ("Oak", "8") is stored as a second entry.
            if (!_sheetMaterials.Any(x => x.Name == material.Name && x.UID == material.UID))
                _sheetMaterials.Add(material);
        }

        public void AddHardwareMaterial(MaterialLookup material)
        {
            if (!_hardwareMaterials.Any(x => x.Name == material.Name && x.UID == material.UID))
                _hardwareMaterials.Add(material);
        }

        public void AddEdgingMaterial(MaterialLookup material)
        {
            if (!_edgingMaterials.Any(x => x.Name == material.Name && x.UID == material.UID))
                _edgingMaterials.Add(material);
        }

        public IEnumerable<MaterialLookup> SheetMaterials => _sheetMaterials;

        public IEnumerable<MaterialLookup> EdgingMaterials => _edgingMaterials;

        public IEnumerable<MaterialLookup> HardwareMaterials => _hardwareMaterials;

        /// <summary>
        /// The non-short-circuit | evaluates all three Any calls. The result is true when at least
        /// one set is non-empty.
        /// </summary>
        public bool HasMaterials => EdgingMaterials.Any() | SheetMaterials.Any() | HardwareMaterials.Any();
    }
}
