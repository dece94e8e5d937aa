/*
 * Reports the sheet and edging materials a processed job used. Sheet materials are the list given
 * to the constructor. Edging materials are resolved from the UIDs in the optimized sheets through
 * the materials group's edging collection.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;
using System.Collections.Generic;
using System.Linq;


namespace LorlaLia.Domain.Optimizer
{
    public class ProcessedJobUsedMaterials : IProcessedJobUsedMaterials
    {
        readonly IUniqueOptimizedSheets _UniqueOptimizedSheets;
        readonly IMaterialsGroup _MaterialsGroup;
        readonly List<ISheetMaterial> _UsedSheetMaterials;

        public ProcessedJobUsedMaterials(IUniqueOptimizedSheets uniqueOptimizedSheets, IMaterialsGroup materialsGroup, List<ISheetMaterial> usedSheetMaterials)
        {
            _UniqueOptimizedSheets = uniqueOptimizedSheets;
            _MaterialsGroup        = materialsGroup;
            _UsedSheetMaterials    = usedSheetMaterials;
        }


        public IEnumerable<ISheetMaterial> UsedSheetMaterials
        {
            get { return _UsedSheetMaterials; }
        }


        public IEnumerable<IEdgingMaterial> UsedEdgingMaterials
        {
            get
            {
                // UIDs with no matching edging material are dropped. The lookup runs again on
                // every read of this property, including each read of Count.
                var edgings = _UniqueOptimizedSheets.UsedEdging
                                                        .Select(x => _MaterialsGroup.Edging.GetMaterialByUID(x))
                                                        .Where(x => x != null);

                return edgings.ToList();
            }
        }


        public int Count
        {
            // No distinct step is applied, so an edging UID listed more than once in UsedEdging is
            // counted once per listing.
            get { return UsedEdgingMaterials.Count() + UsedSheetMaterials.Count(); }
        }
    }
}
