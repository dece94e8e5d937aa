/*
 * Draws the edging for one panel placed on a sheet, given edging settings.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface ISheetPanelEdgingRenderer
    {
        void DrawPieceEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings);
    }
}
