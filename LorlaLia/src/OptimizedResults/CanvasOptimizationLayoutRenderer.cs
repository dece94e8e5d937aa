/*
 * Draws one optimized sheet onto a WPF Canvas that the caller supplies. Each call first pushes the
 * sheet's dimensions and view options into the render-settings factory. It then builds a base
 * renderer around the canvas and the two normalizers, wraps that in an optimization renderer with
 * the measurement-to-text converter, and draws the sheet with the given general settings and
 * edging dash patterns. The two overloads do the same work, except that one also passes flip and
 * rotate flags.
 */
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Measurements.Interfaces;
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    public class CanvasOptimizationLayoutRenderer
    {
        /// <summary>
        /// Held for the object's life and updated on every render call, before any renderer for
        /// that call is built.
        /// </summary>
        private readonly OptimizationRenderSettingsFactory _optimizationRenderSettingsFactory;
        private readonly BaseRendererFactory _baseRendererFactory;
        private readonly OptimizationRenderFactory _optimizationRenderFactory;
        private readonly INormalizeRect _normalizeRect;
        private readonly INormalizePointForRendering _normalizePointForRendering;
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public CanvasOptimizationLayoutRenderer(OptimizationRenderSettingsFactory optimizationRenderSettingsFactory,
            BaseRendererFactory baseRendererFactory,
            OptimizationRenderFactory optimizationRenderFactory,
            INormalizeRect normalizeRect,
            INormalizePointForRendering normalizePointForRendering,
            IConvertMeasurementToText convertMeasurementToText)
        {
            _optimizationRenderSettingsFactory = optimizationRenderSettingsFactory;
            _baseRendererFactory = baseRendererFactory;
            _optimizationRenderFactory = optimizationRenderFactory;
            _normalizeRect = normalizeRect;
            _normalizePointForRendering = normalizePointForRendering;
            _convertMeasurementToText = convertMeasurementToText;
        }
        public void RenderCurrentLayout(RenderOrientation viewOrientation, Canvas optimizationLayout, IUniqueOptimizedSheet uniqueOptimizedSheet,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, IEdgingDashPatterns edgingDashPatterns,
            bool flipped, bool rotated)
        {
            // The sheet's Height is passed before its Width, the same order in which
            // SetOptimizationLayoutSize uses Height for canvas width and Width for canvas height.
            // The 1 and the false are fixed on every call.
            _optimizationRenderSettingsFactory.Update(
                1, uniqueOptimizedSheet.Position.Height,
                uniqueOptimizedSheet.Position.Width, viewOrientation, false,
                flipped,
                rotated
                );
            // New renderers are built on each call and bound to the canvas passed in, so one
            // instance of this class can draw onto different canvases in turn; each gets its own
            // copy of the settings just updated.
            var baseRenderer = _baseRendererFactory.Create(optimizationLayout, _normalizeRect, _normalizePointForRendering, _optimizationRenderSettingsFactory.Copy());
            var optimizationRender = _optimizationRenderFactory.Create(baseRenderer, _convertMeasurementToText);
            optimizationRender.Draw(uniqueOptimizedSheet, optimizationRenderSettingsGeneral, edgingDashPatterns);
        }
        public void RenderCurrentLayout(RenderOrientation viewOrientation, Canvas optimizationLayout, IUniqueOptimizedSheet uniqueOptimizedSheet,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, IEdgingDashPatterns edgingDashPatterns)
        {
            // Same steps as the overload above, but Update gets no flip or rotate arguments.
            _optimizationRenderSettingsFactory.Update(
                1, uniqueOptimizedSheet.Position.Height,
                uniqueOptimizedSheet.Position.Width, viewOrientation, false);
            var baseRenderer = _baseRendererFactory.Create(optimizationLayout, _normalizeRect, _normalizePointForRendering, _optimizationRenderSettingsFactory.Copy());
            var optimizationRender = _optimizationRenderFactory.Create(baseRenderer, _convertMeasurementToText);
            optimizationRender.Draw(uniqueOptimizedSheet, optimizationRenderSettingsGeneral, edgingDashPatterns);
        }
    }
}
