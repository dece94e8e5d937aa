/*
 * Builds a WPF CompositeCollection of distinct material tag entries for job input items. Each item
 * is parsed by the tag parser of the plugin matching its type. Parsed tags are kept once per Tag
 * and MaterialUID pair, and each is paired with a material found by name in the sheet, edging or
 * hardware group. The select-material placeholder is used when nothing is found. Entries can be
 * filtered by OriginalUID, are sorted by type description, and each sits in its own container.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Materials;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplacementMaterialsTagCollection : IReplacementMaterialsTagCollection
    {
        /// <summary>
        /// Default material given to any tag whose material cannot be found by type and name.
        /// </summary>
        private readonly ISelectMaterial _selectMaterial;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private readonly IMaterialsGroup _materialsGroup;

        public ReplacementMaterialsTagCollection(ISelectMaterial selectMaterial, IAvailableInputItemPlugins availableInputItemPlugins, IMaterialsGroup materialsGroup)
        {
            _selectMaterial = selectMaterial;
            _materialsGroup = materialsGroup;
            _availableInputItemPlugins = availableInputItemPlugins;
        }

        /// <summary>
        /// The changeAll flag only filters entries; it does not change how they are parsed or
        /// deduplicated.
        /// </summary>
        public CompositeCollection Create(IEnumerable<IJobInputItem> items, bool changeAll)
        {
            var materialWrappers = new List<ReplacementMaterialWrapper>();
            ParseMaterialTags(items, materialWrappers);

            if (changeAll)
            {
                // Entries whose OriginalUID is null or empty are dropped when changing all.
                materialWrappers = materialWrappers.Where(x => !string.IsNullOrEmpty(x.OriginalUID)).ToList();
            }
            return Transform(materialWrappers);
        }

        /// <summary>
        /// Each entry gets its own CollectionContainer over a one-item ObservableCollection.
        /// OrderBy is stable, so entries with equal MaterialTypeDescription keep their parse order.
        /// For example, parsed descriptions Sheet, Edging, Sheet come out as Edging, then the two
        /// Sheet entries in their original order.
        /// </summary>
        private static CompositeCollection Transform(IEnumerable<ReplacementMaterialWrapper> replacementMaterials)
        {
            var compositeCollection = new CompositeCollection();
            var orderedWrappers = replacementMaterials.OrderBy(x => x.MaterialTypeDescription).ToList();
            foreach (var materialWrapper in orderedWrappers)
            {
                compositeCollection.Add(new CollectionContainer { Collection = new System.Collections.ObjectModel.ObservableCollection<ReplacementMaterialWrapper> { materialWrapper } });
            }
            return compositeCollection;
        }

        /// <summary>
        /// Items are parsed one at a time because each may belong to a different plugin with its
        /// own tag parser.
        /// </summary>
        private void ParseMaterialTags(IEnumerable<IJobInputItem> items, ICollection<ReplacementMaterialWrapper> replacementMaterials)
        {
            foreach (var jobInputItem in items)
            {
                var plugin = _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(jobInputItem.InputItemTypeIdentifier);
                var materialTagWrappers = plugin.TagParser.Parse(new List<IJobInputItem> { jobInputItem });

                // Deduplication runs against everything collected so far, so a tag repeated on
                // later items adds nothing.
                AddDistinctWrappers(replacementMaterials, materialTagWrappers);
            }
        }

        /// <summary>
        /// The first wrapper seen for a Tag and MaterialUID pair wins. For example, tag T with UID
        /// A on two items gives one entry, while tag T with UID B adds a second.
        /// </summary>
        private void AddDistinctWrappers(ICollection<ReplacementMaterialWrapper> replacementMaterials, IEnumerable<IMaterialTagWrapper> materialWrappers)
        {
            foreach (var wrapper in materialWrappers)
            {
                if (IsMatchingWrapper(replacementMaterials, wrapper)) continue;

                var material = LookupMaterialObject(wrapper);
                var replacementMaterialWrapper = new ReplacementMaterialWrapper(material, wrapper);
                replacementMaterials.Add(replacementMaterialWrapper);
            }
        }

        /// <summary>
        /// MaterialType is compared by exact Type equality, so only these three interface types
        /// trigger a lookup; any other type keeps the placeholder. A null result from a group
        /// lookup also keeps the placeholder.
        /// </summary>
        private IMaterial LookupMaterialObject(IMaterialTagWrapper materialWrapper)
        {
            IMaterial replacement = _selectMaterial;

            if (materialWrapper.MaterialType == typeof(ISheetMaterial))
            {
                var sheetMaterial = _materialsGroup.Sheets.GetMaterialByName(materialWrapper.MaterialName);
                if (sheetMaterial != null)
                    replacement = sheetMaterial;
            }
            if (materialWrapper.MaterialType == typeof(IEdgingMaterial))
            {
                var edgingMaterial = _materialsGroup.Edging.GetMaterialByName(materialWrapper.MaterialName);
                if (edgingMaterial != null)
                    replacement = edgingMaterial;
            }
            if (materialWrapper.MaterialType == typeof(IHardwareMaterial))
            {
                var hardwareMaterial = _materialsGroup.Hardware.GetMaterialByName(materialWrapper.MaterialName);
                if (hardwareMaterial != null)
                    replacement = hardwareMaterial;
            }
            return replacement;
        }

        private static bool IsMatchingWrapper(IEnumerable<ReplacementMaterialWrapper> materialWrappers, IMaterialTagWrapper wrappers)
        {
            // Both Tag and MaterialUID must match for a wrapper to count as already present.
            return materialWrappers.Any(x => x.MaterialTagWrapper.Tag == wrappers.Tag && x.MaterialTagWrapper.MaterialUID == wrappers.MaterialUID);
        }
    }
}
