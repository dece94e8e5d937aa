/*
 * Gathers one job's optimizer output into a single object: per-material results, unique optimized
 * sheets, the sheet materials those results use, usage statistics, charges and two status flags.
 * The constructor first wires the statistics and used-materials helpers to its own still-empty
 * collections. It then fills those collections from the input results, and the helpers see the
 * filled data because they hold the same instances. Item recognition is evaluated once at the end
 * of construction.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class ProcessedJobResultsHolder : IProcessedJobResultsHolder
    {
        private readonly IMaterialsGroup _materials;
        private readonly IOptimizerResultsForMaterials _optimizerResultsForMaterials;
        private readonly IUsageStatistics _usageStatistics;
        private readonly IUniqueOptimizedSheets _uniqueOptimizedSheets;
        private readonly IGeneratedItems _allGeneratedItems;
        private readonly IProcessedJobResultsCharges _charges;
        private readonly IProcessedJobUsedMaterials _usedMaterials;
        private readonly List<ISheetMaterial> _sheetMaterials;
        /// <summary>
        /// Both flags are set only during construction, through the private setters below.
        /// </summary>
        private bool _allGeneratedItemsAreRecognized;
        private bool _allPiecesWerePlaced;

        public ProcessedJobResultsHolder(IMaterialsGroup materialsGroup,
                                         IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory,
                                         IGeneratedItems allGeneratedItems,
                                         IOptimizerResultsForMaterials optimizerResultsForMaterials,
                                         IProcessedJobResultsCharges processedJobResultsCharges,
                                         bool allPiecesWerePlaced = true)
        {
            _materials = materialsGroup;
            _allGeneratedItems = allGeneratedItems;

            _uniqueOptimizedSheets = uniqueOptimizedSheetsFactory.Create();
            // A new collection instead of the argument, so items added to the caller's collection
            // after construction do not appear here.
            _optimizerResultsForMaterials = new OptimizerResultsForMaterials();

            // Built over the empty collection before the loop fills it. The totals are still
            // correct because the statistics read the collection on every access.
            _usageStatistics = new OptimizationResultsHolderUsageStatistics(_optimizerResultsForMaterials);

            _sheetMaterials = new List<ISheetMaterial>();
              
            _charges = processedJobResultsCharges;
            // The charges instance is shared by every holder from the same factory, so this call
            // also changes the DeliveryCharge seen through holders built earlier.
            _charges.GetChargesFromJob();
             
            // Receives the same sheets and materials instances that the loop fills below, so it
            // sees their final contents.
            _usedMaterials = new ProcessedJobUsedMaterials(_uniqueOptimizedSheets, _materials, _sheetMaterials);
             
            AllPiecesWerePlaced = allPiecesWerePlaced;

            // Each result registers its material, is appended to the holder's results and adds its
            // sheets. Example: results for materials A, A and B give three stored results but only
            // two sheet materials, because the repeated A is skipped.
            foreach (var optimizerResultsForMaterial in optimizerResultsForMaterials)
            {
                UpdateSheetMaterials(optimizerResultsForMaterial);
                UpdateOptimizerResultsForMaterials(optimizerResultsForMaterial);
                UpdateUniqueOptimizedSheets(optimizerResultsForMaterial);
            }
            // Runs after the loop. It is not re-evaluated if items change later.
            UpdateRecognitionStatus();
        }

        private void UpdateRecognitionStatus()
        {
            // All stops at the first item whose ItemIsValid is false. An empty item set gives
            // true.
            AllGeneratedItemsAreRecognized = _allGeneratedItems.All(c => c.ItemIsValid());
        }

        public IUsageStatistics UsageStatistics
        {
            get { return _usageStatistics; }
        }

        public IOptimizerResultsForMaterials OptimizationsPerMaterial
        {
            get { return _optimizerResultsForMaterials; }
        }

        public IProcessedJobUsedMaterials UsedMaterials
        {
            get { return _usedMaterials; }
        }

        public IUniqueOptimizedSheets UniqueOptimizedSheets
        {
            get { return _uniqueOptimizedSheets; }
        }

        public IEnumerable<LorlaLia.Domain.GeneratedItems.Interfaces.IGeneratedItem> AllGeneratedItems
        {
            get { return _allGeneratedItems; }
        }

        public IProcessedJobResultsCharges Charges
        {
            get { return _charges; }
        }

        private void UpdateSheetMaterials(IOptimizerResultsForMaterial optimizerResultsForMaterial)
        {
            TryAddSheetMaterial(optimizerResultsForMaterial.MaterialUid);
        }

        private void UpdateOptimizerResultsForMaterials(IOptimizerResultsForMaterial optimizerResultsForMaterial)
        {
            _optimizerResultsForMaterials.Add(optimizerResultsForMaterial);
        }

        private void UpdateUniqueOptimizedSheets(IOptimizerResultsForMaterial optimizerResultsForMaterial)
        {
            _uniqueOptimizedSheets.AddRange(optimizerResultsForMaterial.OptimizedSheets);
        }

        /// <summary>
        /// Deduplicates by UID with a linear scan of the materials already added. Whatever
        /// GetMaterialByUID returns is stored as is.
        /// </summary>
        private void TryAddSheetMaterial(string materialUid)
        {
            if (_sheetMaterials.Any(s => s.UID == materialUid)) return;
            _sheetMaterials.Add(_materials.Sheets.GetMaterialByUID(materialUid));
        }

        public bool AllGeneratedItemsAreRecognized
        {
            get { return _allGeneratedItemsAreRecognized; }
            private set { _allGeneratedItemsAreRecognized = value; }
        }

        public bool AllPiecesWerePlaced
        {
            get { return _allPiecesWerePlaced; }
            private set { _allPiecesWerePlaced = value; }
        }
    }
}
