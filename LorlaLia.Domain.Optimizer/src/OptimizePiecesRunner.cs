/*
 * Prepares the inputs for one material's optimization run and hands them to the optimizer. A
 * caller can pass either a single sheet size or a set of sizes, and both overloads end in the same
 * optimizer call.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.Optimizer
  {
    public class OptimizePiecesRunner : IOptimizePiecesRunner
      {
        private readonly IOptimizer _optimizer;
        private readonly ISheetSizesFactory _sheetSizesFactory;

        public OptimizePiecesRunner(IOptimizer optimizer, ISheetSizesFactory sheetSizesFactory)
          {
            _optimizer = optimizer;
            _sheetSizesFactory = sheetSizesFactory;
          }

        /// <summary>
        /// Wraps the single size in a size set via the factory, then delegates to the set-based
        /// overload so both entry points share one path.
        /// </summary>
        public IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSize sheetSizeForMaterial, ISheetMaterial sheetMaterial)
          {
            var sheetSizesForMaterial = _sheetSizesFactory.Create(sheetSizeForMaterial);
            return RunOptimizationOnPiecesForMaterial(inputPiecesForMaterial, sheetSizesForMaterial, sheetMaterial);
          }

        public IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSizes sheetSizesForMaterial, ISheetMaterial sheetMaterial)
          {
            // Wraps the sheet material in an optimized-material object; the optimizer receives
            // only this wrapper, never the raw material.
            var material = new OptimizedSheetMaterial(sheetMaterial);
            var optimizerResultsForMaterial = _optimizer.RunOptimizerForMaterial(inputPiecesForMaterial, sheetSizesForMaterial, material);
            return optimizerResultsForMaterial;
          }
      }
  }
