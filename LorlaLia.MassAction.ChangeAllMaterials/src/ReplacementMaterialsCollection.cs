using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Materials;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    /// <summary>
    /// Lists the materials that items use, sheets, edging and hardware in that order, each as a
    /// row whose replacement starts as the library material with the same UID, so a row left as it
    /// is changes nothing. A material the library no longer holds starts with no replacement and
    /// must be chosen. Every call builds new rows, so the all-items and selected-items lists of one
    /// dialog keep their own choices.
    /// </summary>
    public class ReplacementMaterialsCollection : IReplacementMaterialsCollection
    {
        private readonly IMaterialsGroup _materialsGroup;

        public ReplacementMaterialsCollection(IMaterialsGroup materialsGroup)
        {
            _materialsGroup = materialsGroup;
        }

        public CompositeCollection Create(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText)
        {
            return new CompositeCollection
            {
                Container(replacementMaterialsGroupAsText.SheetMaterials, typeof(ISheetMaterial), uid => _materialsGroup.Sheets.TryGetMaterialByUID(uid)),
                Container(replacementMaterialsGroupAsText.EdgingMaterials, typeof(IEdgingMaterial), uid => _materialsGroup.Edging.TryGetMaterialByUID(uid)),
                Container(replacementMaterialsGroupAsText.HardwareMaterials, typeof(IHardwareMaterial), uid => _materialsGroup.Hardware.TryGetMaterialByUID(uid))
            };
        }

        private static CollectionContainer Container(IEnumerable<MaterialLookup> materials, Type materialType, Func<string, IMaterial> currentMaterial)
        {
            var rows = new ObservableCollection<ReplacementMaterialWrapper>();
            foreach (var material in materials)
            {
                rows.Add(new ReplacementMaterialWrapper(material.Name, material.UID, currentMaterial(material.UID), materialType));
            }

            return new CollectionContainer { Collection = rows };
        }
    }
}
