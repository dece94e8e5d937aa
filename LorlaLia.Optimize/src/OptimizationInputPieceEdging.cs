/*
 * Holds the material uids for a piece's four edges, two length sides and two width sides, set once
 * at construction. The private setters stop code outside the class from changing them afterwards.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizationInputPieceEdging : IOptimizationInputPieceEdging
    {
        public OptimizationInputPieceEdging(
            string length1UID, string length2UID, string width1UID, string width2UID)
        {
            Length1MaterialUid = length1UID;
            Length2MaterialUid = length2UID;
            Width1MaterialUid = width1UID;
            Width2MaterialUid = width2UID;
        }

        public string Length1MaterialUid { get; private set; }
        public string Length2MaterialUid { get; private set; }
        public string Width1MaterialUid { get; private set; }
        public string Width2MaterialUid { get; private set; }
    }
}
