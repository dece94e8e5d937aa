/*
 * Draws a panel's edging in the normal style by passing the panel and its edging settings to a
 * DrawEdgingNormal that is built once, in the constructor, around the given renderer.
 */
namespace LorlaLia.OptimizationRender
{
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;

    public class SheetPanelEdgingRendererNormal : ISheetPanelEdgingRenderer
    {
        private readonly DrawEdgingNormal drawEdging;

        public SheetPanelEdgingRendererNormal(IBaseRenderer renderer)
        {
            this.drawEdging = new DrawEdgingNormal(renderer);
        }

        public void DrawPieceEdging(
            IOptimizedPanel panel,
            IEdgingRenderSettings edgingRenderSettings)
        {
            this.drawEdging.DrawEdging(panel, edgingRenderSettings);
        }
    }
}
