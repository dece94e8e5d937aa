/*
 * Runs the optimiser for each material found in a job's generated items and gathers the
 * per-material results into one collection. Materials whose UID the sheet material list cannot
 * resolve are skipped and only flagged, so the run continues for the rest. After the loop, that
 * flag and the collected results decide a single boolean. The results holder factory receives this
 * boolean together with the original generated items and the results.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using System.Linq;

namespace LorlaLia.Domain.Optimizer {
    public class OptimizeGeneratedItems : IOptimizeGeneratedItems {
        private readonly IOptimizationPiecesFactory _optimizationPiecesFactory;
        private readonly IOptimizationResultsHolderFactory _optimizationResultsHolderFactory;
        private readonly IOptimizationResultsForMaterial _optimizationResultsForMaterial;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly ISettingsLocalization _settings;

        public OptimizeGeneratedItems(
            IOptimizationPiecesFactory optimizationPiecesFactory,
            IOptimizationResultsHolderFactory optimizationResultsHolderFactory,
            IOptimizationResultsForMaterial optimizationResultsForMaterial,             
            IMaterials<ISheetMaterial> sheetMaterials,
            ISettingsLocalization settings) {
            _optimizationPiecesFactory = optimizationPiecesFactory;
            _optimizationResultsHolderFactory = optimizationResultsHolderFactory;
            _optimizationResultsForMaterial = optimizationResultsForMaterial;
            _sheetMaterials = sheetMaterials;
            _settings = settings;
        }

        public IProcessedJobResultsHolder OptimizeInputPieces(IGeneratedItems generatedItems) {
            // The pieces are built once, with the localisation settings, and every material pass
            // below shares them.
            var optimizationInputPieces = _optimizationPiecesFactory.Create(generatedItems, _settings);
            var optimizerResultsForMaterials = new OptimizerResultsForMaterials();
            var missingMaterial = false;
            foreach (var materialUid in optimizationInputPieces.MaterialUids()) {
                // An unknown material is not optimised; only the flag carries it into the final
                // check.
                if (!canGetMaterialByUid(materialUid)) {
                    missingMaterial = true;
                    continue;
                }

                optimizeMaterialWithSubSizes(optimizationInputPieces, materialUid, optimizerResultsForMaterials);
            }

            // This must run after the loop, because it reads both the flag and every result the
            // loop added.
            var outOfStock = outOfStockEmergencySheet(missingMaterial, optimizerResultsForMaterials);

            return _optimizationResultsHolderFactory.Create(generatedItems, optimizerResultsForMaterials, outOfStock);
        }

        private void optimizeMaterialWithSubSizes(IOptimizationInputPieces optimizationInputPieces, string materialUid, IOptimizerResultsForMaterials optimizerResultsForMaterials) {
            var optimizerResultsForMaterial = _optimizationResultsForMaterial
                .OptimizatMaterialWithSubSizesUsedInGeneratedItems(optimizationInputPieces, materialUid);

            optimizerResultsForMaterials.Add(optimizerResultsForMaterial);
        }

        private bool canGetMaterialByUid(string materialUid) {
            return _sheetMaterials.CanGetMaterialByUID(materialUid);
        }

        /// <summary>
        /// Returns true only when no material was skipped and every material result reports all
        /// pieces placed; an empty result list with no skipped material also gives true. Example:
        /// if one of two results has AllPiecesWerePlanced false, the method returns false at once,
        /// whatever the flag holds.
        /// </summary>
        private static bool outOfStockEmergencySheet(bool missingMaterial, System.Collections.Generic.IEnumerable<IOptimizerResultsForMaterial> optimizerResultsForMaterials) {
            if (optimizerResultsForMaterials.Any(o => !o.AllPiecesWerePlanced)) return false;

            if (missingMaterial) return false;

            return true;
        }
    }
}
