/*
 * Builds the list of replacement choices for materials named in imported data, with one group each
 * for sheet, edging and hardware materials. Create empties three long-lived observable
 * collections, refills each from the matching list in the text group, and joins them in a
 * CompositeCollection so one bound list shows all three kinds in that order. Each row starts from
 * a previously saved choice when saveData holds one for the material's name. Otherwise it starts
 * from the shared _selectMaterial placeholder.
 */
using System.Collections.Generic;
using System.Windows.Data;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Materials;
namespace LorlaLia.InputItems.MassChanges
{
    public class MissingMaterialsCollection : IMissingMaterialsCollection
    {
        /// <summary>
        /// The three row collections are created once and reused. Every composite returned by
        /// Create wraps these same instances, so the next call empties and refills an earlier
        /// result.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper> _sheetReplacementMaterials;
        private readonly System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper> _edgingReplacementMaterials;
        private readonly System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper> _hardwareReplacementMaterials;
        private readonly IMaterialsGroup _materialsGroup;
        /// <summary>
        /// Placeholder material used as a row's starting value before the saved-data lookup, and
        /// kept when that lookup yields nothing.
        /// </summary>
        private readonly ISelectMaterial _selectMaterial;

        public MissingMaterialsCollection(IMaterialsGroup materialsGroup, ISelectMaterial selectMaterial)
        {
            _materialsGroup = materialsGroup;
            _selectMaterial = selectMaterial;

            _sheetReplacementMaterials = new System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper>();
            _edgingReplacementMaterials = new System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper>();
            _hardwareReplacementMaterials = new System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper>();
        }

        /// <summary>
        /// saveData maps a material's name to the UID chosen for it earlier, and must not be null
        /// because each lookup calls ContainsKey on it. The clear must run first, or rows from the
        /// previous call would stay next to the new ones.
        /// </summary>
        public CompositeCollection Create(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, System.Collections.Generic.Dictionary<string, string> saveData)
        {
            var compositeSheetCollection = new CompositeCollection();

            ClearMaterials();
            LookupSheetMaterials(replacementMaterialsGroupAsText, saveData);
            LookupEdgingMaterials(replacementMaterialsGroupAsText, saveData);
            LookupHardwareMaterials(replacementMaterialsGroupAsText, saveData);

            compositeSheetCollection.Add(new CollectionContainer {Collection = _sheetReplacementMaterials});
            compositeSheetCollection.Add(new CollectionContainer {Collection = _edgingReplacementMaterials});
            compositeSheetCollection.Add(new CollectionContainer {Collection = _hardwareReplacementMaterials});

            return compositeSheetCollection;
        }

        private void LookupHardwareMaterials(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, Dictionary<string, string> saveData)
        {
            foreach (var materialLookup in replacementMaterialsGroupAsText.HardwareMaterials)
            {
                IMaterial material = _selectMaterial;

                // Example: saveData holds name "A" mapped to UID "U1". A hardware material with
                // UID "U1" then becomes the row's material. With no "A" key, the placeholder
                // stays.
                if (saveData.ContainsKey(materialLookup.Name))
                {
                    material = _materialsGroup.Hardware.TryGetMaterialByUID(saveData[materialLookup.Name]);
                }

                // A null lookup result falls back to the placeholder rather than adding a row with
                // no material.
                if (material == null)
                {
                    material = _selectMaterial;
                }

                // Each lookup entry adds one row, even when names repeat, and the interface type
                // marks which kind of material the row belongs to.
                _hardwareReplacementMaterials.Add(new ReplacementMaterialWrapper(materialLookup.Name, materialLookup.UID, material, typeof(IHardwareMaterial)));
            }
        }

        private void LookupEdgingMaterials(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, Dictionary<string, string> saveData)
        {
            foreach (var materialLookup in replacementMaterialsGroupAsText.EdgingMaterials)
            {
                IMaterial material = _selectMaterial;
                if (saveData.ContainsKey(materialLookup.Name))
                {
                    material = _materialsGroup.Edging.TryGetMaterialByUID(saveData[materialLookup.Name]);
                }

                if (material == null)
                {
                    material = _selectMaterial;
                }

                _edgingReplacementMaterials.Add(new ReplacementMaterialWrapper(materialLookup.Name, materialLookup.UID, material, typeof(IEdgingMaterial)));
            }
        }

        private void LookupSheetMaterials(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, Dictionary<string, string> saveData)
        {
            foreach (var materialLookup in replacementMaterialsGroupAsText.SheetMaterials)
            {
                IMaterial material = _selectMaterial;
                if (saveData.ContainsKey(materialLookup.Name))
                {
                    material = _materialsGroup.Sheets.TryGetMaterialByUID(saveData[materialLookup.Name]);
                }

                if (material == null)
                {
                    material = _selectMaterial;
                }

                _sheetReplacementMaterials.Add(new ReplacementMaterialWrapper(materialLookup.Name, materialLookup.UID, material, typeof(ISheetMaterial)));
            }
        }

        private void ClearMaterials()
        {
            _sheetReplacementMaterials.Clear();
            _edgingReplacementMaterials.Clear();
            _hardwareReplacementMaterials.Clear();
        }
    }
}
