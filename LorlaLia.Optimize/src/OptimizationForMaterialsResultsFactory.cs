/*
 * Creates a new result object on each call, passing the sheets and placement flag through
 * unchanged. It keeps no state between calls.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationForMaterialsResultsFactory : IOptimizationForMaterialsResultsFactory
    {
        public IOptimizationForMaterialsResults Create(IOptimizedSheets optimizedSheets, bool allPiecesPlaced)
        {
            return new OptimizationForMaterialsResults(optimizedSheets, allPiecesPlaced);
        }
    }
}
