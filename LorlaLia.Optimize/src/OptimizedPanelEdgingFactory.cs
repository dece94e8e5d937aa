/*
 * Builds a panel's edging from the input piece. When the piece is rotated, its width-side
 * materials become the panel's length sides and its length-side materials become the width sides.
 */
namespace LorlaLia.Optimize
{
    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPanelEdgingFactory : IOptimizedPanelEdgingFactory
    {
        public IOptimizedPanelEdging Create(IOptimizationInputPieceEdging inputPieceEdging, bool isRotated)
        {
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
