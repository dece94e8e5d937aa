/*
 * Holds the runner and sheet-size factory used to optimize pieces per material, plus small
 * helpers. They select a sheet material's pieces as the collection's GetPanelsMatchingMaterial
 * does, tell whether optimizer results hold any unique layout, and make a new empty work list.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationInputPiecesFactory : IOptimizationInputPiecesFactory
    {
        private readonly IOptimizePiecesRunner optimizePiecesRunner;
        private readonly ISheetSizesFactory inputSheetSizesFactory;
        private readonly OptimizationInputPieceFactory _optimizationInputPieceFactory;

        public OptimizationInputPiecesFactory(IOptimizePiecesRunner optimizePiecesRunner,
            ISheetSizesFactory inputSheetSizesFactory,
            OptimizationInputPieceFactory optimizationInputPieceFactory)
        {
            this.optimizePiecesRunner = optimizePiecesRunner;
            this.inputSheetSizesFactory = inputSheetSizesFactory;
            _optimizationInputPieceFactory = optimizationInputPieceFactory;
        }

        private static IOptimizationInputPieces GetInputPiecesMatchingMaterial(IOptimizationInputPieces inputPiecesForJob,
            ISheetMaterial sheetMaterial)
        {

            return inputPiecesForJob.GetPanelsMatchingMaterial(sheetMaterial.UID);
        }

        /// <summary>
        /// False means the optimizer produced no unique sheet layout for the material.
        /// </summary>
        private bool OptimizedUniqueSheetsExist(IOptimizerResultsForMaterial optimizerResults)
        {
            return optimizerResults.OptimizedUniqueLayouts.Any();
        }

        /// <summary>
        /// Returns a new list on each call, so no two callers share one.
        /// </summary>
        private static List<IOptimizationInputPiece> GetInternalWorkList()
        {
            return new List<IOptimizationInputPiece>();
        }
    }
}
