/*
 * Holds a pieces runner, a sheet-size factory and a single-piece factory, all received through its
 * constructor. It also has private helpers that filter pieces by a sheet material's UID, test a
 * material result for optimized unique layouts, and produce an empty piece list.
 */
namespace LorlaLia.Domain.Optimizer
{
    using System.Collections.Generic;
    using System.Linq;

    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;

    public class OptimizationInputPiecesFactory : IOptimizationInputPiecesFactory
    {
        private readonly IOptimizePiecesRunner optimizePiecesRunner;

        private readonly ISheetSizesFactory inputSheetSizesFactory;

        private readonly OptimizationInputPieceFactory optimizationInputPieceFactory;

        public OptimizationInputPiecesFactory(
            IOptimizePiecesRunner optimizePiecesRunner,
            ISheetSizesFactory inputSheetSizesFactory, 
            OptimizationInputPieceFactory optimizationInputPieceFactory)
        {
            this.optimizePiecesRunner = optimizePiecesRunner;
            this.inputSheetSizesFactory = inputSheetSizesFactory;   
            this.optimizationInputPieceFactory = optimizationInputPieceFactory; 
        }

        /// <summary>
        /// Filters only by sheetMaterial.UID, delegating to the collection's
        /// GetPanelsMatchingMaterial. OptimizationResultsForMaterial makes the same call with a raw
        /// UID.
        /// </summary>
        private static IOptimizationInputPieces GetPiecesWithMatchingSheets(IOptimizationInputPieces cutLists, ISheetMaterial sheetMaterial)
        {
            return cutLists.GetPanelsMatchingMaterial(sheetMaterial.UID);
        }

        /// <summary>
        /// True when the result lists at least one unique layout; an empty list gives false.
        /// </summary>
        private bool AnyOptimizedUniqueSheets(IOptimizerResultsForMaterial materialResult)
        {
            return materialResult.OptimizedUniqueLayouts.Any();
        }

        private static List<IOptimizationInputPiece> CreateEmptyList()
        {
            return new List<IOptimizationInputPiece>();
        }
    }
}
