/*
 * Builds a SheetPanelRenderer for a given base renderer by asking each injected sub-factory for
 * its part renderer (label, grooving, holes, edging and dimension), all bound to that same
 * renderer, then handing them over together with the shared RenderRectFactory. The sub-factories
 * and environment are fixed at construction while the renderer and settings vary per Create call,
 * so one factory instance can serve several renderers.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelRendererFactory
    {
        private readonly SheetPanelEdgingRendererFactory _sheetPanelEdgingRendererFactory;
        private readonly SheetPanelNameRendererFactory _sheetPanelNameRendererFactory;
        private readonly SheetPanelGroovingRendererFactory _sheetPanelGroovingRendererFactory;
        private readonly SheetPanelHolesRendererFactory _sheetPanelHolesRendererFactory;
        private readonly SheetPanelDimensionRendererFactory _sheetPanelDimensionRendererFactory;
        private readonly RenderRectFactory _renderRectFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public SheetPanelRendererFactory(SheetPanelEdgingRendererFactory sheetPanelEdgingRendererFactory, SheetPanelNameRendererFactory sheetPanelNameRendererFactory, SheetPanelDimensionRendererFactory sheetPanelDimensionRendererFactory, SheetPanelGroovingRendererFactory sheetPanelGroovingRendererFactory, SheetPanelHolesRendererFactory sheetPanelHolesRendererFactory, RenderRectFactory renderRectFactory, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _sheetPanelEdgingRendererFactory = sheetPanelEdgingRendererFactory;
            _sheetPanelNameRendererFactory = sheetPanelNameRendererFactory;
            _sheetPanelDimensionRendererFactory = sheetPanelDimensionRendererFactory;
            _sheetPanelGroovingRendererFactory = sheetPanelGroovingRendererFactory;
            _sheetPanelHolesRendererFactory = sheetPanelHolesRendererFactory;
            _renderRectFactory = renderRectFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public SheetPanelRenderer Create(IBaseRenderer renderer, IOptimizationRenderSettings optimizationRenderSettings,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            var sheetPanelLabelRenderer = _sheetPanelNameRendererFactory.Create(renderer);
            // Grooving and holes are the only parts that receive the general settings and the
            // environment; the label and dimension renderers get just the base renderer.
            var sheetPanelGroovingRenderer = _sheetPanelGroovingRendererFactory.Create(renderer, optimizationRenderSettingsGeneral, _lorlaLiaEnvironment);
            var sheetPanelHolesRenderer = _sheetPanelHolesRendererFactory.Create(renderer, optimizationRenderSettingsGeneral, _lorlaLiaEnvironment);
            // The edging renderer is configured only by the PerpendicularEdging value of the
            // render settings.
            var sheetPanelEdgingRenderer = _sheetPanelEdgingRendererFactory.Create(renderer, optimizationRenderSettings.PerpendicularEdging);
            var sheetPanelDimensionRenderer = _sheetPanelDimensionRendererFactory.Create(renderer);
            // The parts are passed by position as edging, grooving, holes, label, dimension, an
            // order that differs from how they were created above.
            return new SheetPanelRenderer(renderer, sheetPanelEdgingRenderer, sheetPanelGroovingRenderer, sheetPanelHolesRenderer, sheetPanelLabelRenderer, sheetPanelDimensionRenderer, _renderRectFactory);
        }
    }
}
