/*
 * Maps an input piece's edging onto the placed panel, swapping the length and width pairs when the
 * part is rotated.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelEdgingFactory
    {
        public IOptimizedPanelEdging Create(IOptimizationInputPieceEdging inputPieceEdging, bool isRotated)
        {
            // Example: input length 1 "A" and width 1 "B" on a rotated part give a panel whose
            // Length1MaterialUID is "B" and whose Width1MaterialUID is "A".
            if (isRotated)
            {
                return new OptimizedPanelEdging(
                    inputPieceEdging.Width1MaterialUid,
                    inputPieceEdging.Width2MaterialUid,
                    inputPieceEdging.Length1MaterialUid,
                    inputPieceEdging.Length2MaterialUid);
            }

            return new OptimizedPanelEdging(
                inputPieceEdging.Length1MaterialUid,
                inputPieceEdging.Length2MaterialUid,
                inputPieceEdging.Width1MaterialUid,
                inputPieceEdging.Width2MaterialUid);
        }
    }
}
