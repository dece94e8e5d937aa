/*
 * Adapts the perpendicular edging drawer to ISheetPanelEdgingRenderer: the constructor builds a
 * DrawEdgingPerpendicular on the given renderer, and DrawPieceEdging passes the panel and edging
 * settings straight to it.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelEdgingPerpendicularRenderer : ISheetPanelEdgingRenderer
    {
        private readonly DrawEdgingPerpendicular        edgingRenderer;
        public SheetPanelEdgingPerpendicularRenderer(IBaseRenderer renderer)
        {
            edgingRenderer = new DrawEdgingPerpendicular(renderer);
        }
        public void DrawPieceEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
        {
            edgingRenderer.DrawEdging(panel, edgingRenderSettings);
        }
    }
}
