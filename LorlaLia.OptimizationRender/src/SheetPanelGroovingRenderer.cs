/*
 * Builds the grooving and edging renderers for sheet panels. The grooving factory forwards its
 * three arguments to a SheetPanelGroovingRenderer. That renderer builds a DrawGrooving from the
 * base renderer and general settings, and keeps the environment for a check at draw time. The
 * edging factory picks the perpendicular or the normal edging renderer from a flag.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelGroovingRendererFactory
    {
        public SheetPanelGroovingRendererFactory()
        {
        }

        public ISheetPanelGroovingRenderer Create(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            return new SheetPanelGroovingRenderer(renderer, optimizationRenderSettingsGeneral, lorlaLiaEnvironment);
        }
    }
    public class SheetPanelEdgingRendererFactory
    {
        public SheetPanelEdgingRendererFactory()
        {
        }

        public ISheetPanelEdgingRenderer Create(IBaseRenderer renderer, bool perpendicularEdging)
        {
            // True gives SheetPanelEdgingPerpendicularRenderer and false gives
            // SheetPanelEdgingRendererNormal, both built on the same base renderer.
            if (perpendicularEdging)
                return new SheetPanelEdgingPerpendicularRenderer(renderer);
            return new SheetPanelEdgingRendererNormal(renderer);
        }
    }
    public class SheetPanelGroovingRenderer : ISheetPanelGroovingRenderer
    {
        private readonly DrawGrooving               groovingRenderer;
        private readonly ILorlaLiaEnvironment         lorlaLiaEnvironment;
        public SheetPanelGroovingRenderer(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            groovingRenderer = new DrawGrooving(renderer, optimizationRenderSettingsGeneral);
        }
        public void DrawPieceGrooving(IOptimizedPosition position, IOptimizedPanelGrooving groovings, IGroovingRenderSettings groovingRenderSettings, IUniqueOptimizedSheet sheet)
        {
            // The edition is checked on every call, not at construction. When the business edition
            // is not active, DrawGrooving is never called and the panel gets no grooving.
            if(lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                groovingRenderer.Draw(position, groovings, groovingRenderSettings, sheet);
            }
        }
    }
}
