/*
 * Holds an optimization outcome: the optimized sheets and whether all pieces were placed. Both
 * values are fixed in the constructor, since the setters are private.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationForMaterialsResults : IOptimizationForMaterialsResults
    {
        public IOptimizedSheets OptimizedSheets { get; private set; }
        public bool AllPiecesWerePlanced { get; private set; }

        public OptimizationForMaterialsResults(IOptimizedSheets optimizedSheets, bool allPiecesPlaced)
        {
            OptimizedSheets = optimizedSheets;
            AllPiecesWerePlanced = allPiecesPlaced;
        }
    }
}
