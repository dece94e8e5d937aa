/*
 * Builds edging objects, passing the four side uids straight through in the same order, with no
 * checks and no rotation handling.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPieceEdgingFactory
    {
        public OptimizationInputPieceEdging Create(
            string length1UID, string length2UID, string width1UID, string width2UID)
        {
            return new OptimizationInputPieceEdging(length1UID, length2UID, width1UID, width2UID);
        }
    }
}
