/*
 * Runs the optimizer for one material's pieces. The overload taking a single sheet size wraps it
 * into a sheet sizes collection through the factory and then delegates to the collection overload.
 * That overload turns the sheet material into an OptimizedSheetMaterial and passes the pieces,
 * sizes and material to the optimizer.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Optimize.Interfaces;

    public class OptimizePiecesRunner : IOptimizePiecesRunner
    {
        private readonly IOptimizer m_optimizer;
        private readonly ISheetSizesFactory m_sheetSizesFactory;

        public OptimizePiecesRunner(IOptimizer optimizer, ISheetSizesFactory sheetSizesFactory)
        {
            m_optimizer = optimizer;
            m_sheetSizesFactory = sheetSizesFactory;
        }

        public IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSize sheetSizeForMaterial, ISheetMaterial sheetMaterial)
        {
            // Lets callers that know only one sheet size share the same optimizer path as callers
            // with several sizes.
            ISheetSizes sheetSizes = m_sheetSizesFactory.Create(sheetSizeForMaterial);
            return RunOptimizationOnPiecesForMaterial(inputPiecesForMaterial, sheetSizes, sheetMaterial);
        }

        public IOptimizerResultsForMaterial RunOptimizationOnPiecesForMaterial(IOptimizationInputPieces inputPiecesForMaterial, ISheetSizes sheetSizesForMaterial, ISheetMaterial sheetMaterial)
        {
            // The optimizer receives a fresh value object holding the material's UID, grain and
            // blade thickness settings, not the domain material itself.
            IOptimizedSheetMaterial optimizedSheetMaterial = new OptimizedSheetMaterial(sheetMaterial);
            IOptimizerResultsForMaterial optimizerResult = m_optimizer.RunOptimizerForMaterial(inputPiecesForMaterial, sheetSizesForMaterial,optimizedSheetMaterial);
            return optimizerResult;
        }
    }
}
