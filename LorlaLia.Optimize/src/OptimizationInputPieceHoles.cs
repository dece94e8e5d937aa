/*
 * Stores four hole strings, two for length and two for width, exactly as passed in. Private
 * setters mean they are fixed once the constructor runs.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPieceHoles : IOptimizationInputPieceHoles
    {
        /// <summary>
        /// Takes both length values before the width values, matching the order
        /// OptimizationInputPiece passes them.
        /// </summary>
        public OptimizationInputPieceHoles(string length1, string length2, string width1, string width2)
        {
            HolesWidth1 = width1;
            HolesLength1 = length1;
            HolesLength2 = length2;
            HolesWidth2 = width2;
        }

        public string HolesWidth1 { get; private set; }
        public string HolesWidth2 { get; private set; }
        public string HolesLength1 { get; private set; }
        public string HolesLength2 { get; private set; }
    }
}
