/*
 * Holds the raw grooving text for each of a piece's four sides. The optimized grooving factory
 * reads these strings and parses them against panel sizes, swapping the length and width sides
 * when a piece is rotated.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPieceGrooving : IOptimizationInputPieceGrooving
    {
        public OptimizationInputPieceGrooving(string length1, string length2, string width1, string width2)
        {
            GroovingWidth1 = width1;
            GroovingLength1 = length1;
            GroovingLength2 = length2;
            GroovingWidth2 = width2;
        }

        public string GroovingWidth1 { get; private set; }
        public string GroovingWidth2 { get; private set; }
        public string GroovingLength1 { get; private set; }
        public string GroovingLength2 { get; private set; }
    }
}
