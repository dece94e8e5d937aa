/*
 * Creates a new canvas that shows one optimized sheet, sized to the sheet plus the configured
 * render offset and a fixed border. The canvas comes from the layout canvas factory, is sized, and
 * is then drawn horizontally through the layout renderer. Drawing uses screen settings and the
 * job-wide edging dash patterns held by the edging legend view model, so every sheet drawn this
 * way uses the same pattern for a given material.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    public class CanvasOptimizationLayoutRendererOnNewCanvas : ICanvasOptimizationLayoutRendererOnNewCanvas
    {
        private readonly OptimizationLayoutCanvasFactory _optimizationLayoutCanvasFactory;
        private readonly ISettingsOptimizationRenderOffset _settingsOptimizationRenderOffset;
        private readonly CanvasOptimizationLayoutRenderer _canvasOptimizationLayoutRenderer;
        private readonly TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegendViewModel;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;

        public CanvasOptimizationLayoutRendererOnNewCanvas(
            OptimizationLayoutCanvasFactory optimizationLayoutCanvasFactory,
            ISettingsOptimizationRenderOffset settingsOptimizationRenderOffset,
            CanvasOptimizationLayoutRenderer canvasOptimizationLayoutRenderer,
            TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory)
        {
            _optimizationLayoutCanvasFactory = optimizationLayoutCanvasFactory;
            _settingsOptimizationRenderOffset = settingsOptimizationRenderOffset;
            _canvasOptimizationLayoutRenderer = canvasOptimizationLayoutRenderer;
            _tabOptimizedResultsEdgingLegendViewModel = tabOptimizedResultsEdgingLegendViewModel;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
        }

        public Canvas Create(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // The scale-to-fit action passed here does nothing, so the canvas's first Loaded event
            // only unhooks the factory's handler.
            var optimizedLayout = _optimizationLayoutCanvasFactory.Create(() => { });
            SetOptimizationLayoutSize(optimizedLayout, uniqueOptimizedSheet);
            // The patterns come from the legend view model rather than being generated here, so
            // the canvas and the job legend show the same pattern for each material.
            _canvasOptimizationLayoutRenderer.RenderCurrentLayout(RenderOrientation.Horizontal, optimizedLayout, uniqueOptimizedSheet,
                _optimizationRenderSettingsGeneralFactory.CreateScreenSettings(), _tabOptimizedResultsEdgingLegendViewModel.EdgingDashPatternsForJob);
            return optimizedLayout;
        }

        private void SetOptimizationLayoutSize(Canvas CanvasOptimizationLayout, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            const int borderWidth = 5;
            // Sheet Height maps to canvas Width and sheet Width maps to canvas Height. For
            // example, a sheet with Height 2800 and an XPosition of 10 gives a canvas Width of
            // 2800 + 10 + 5 = 2815.
            CanvasOptimizationLayout.Width = uniqueOptimizedSheet.Position.Height + _settingsOptimizationRenderOffset.XPosition + borderWidth;
            CanvasOptimizationLayout.Height = uniqueOptimizedSheet.Position.Width + _settingsOptimizationRenderOffset.YPosition + borderWidth;
        }
    }
}
