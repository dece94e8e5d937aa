using System;
using System.Windows.Controls;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Wpf;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// Draws on a canvas of one panel's size through the renderers of the optimized layouts, with the
    /// screen drawing settings; the hole and grooving previews each hand in their own drawing.
    /// </summary>
    public abstract class PanelPreviewRenderer
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly INormalizeRect _normalizeRect;
        private readonly INormalizePointForRendering _normalizePointForRendering;

        protected PanelPreviewRenderer(IConvertMeasurementToText convertMeasurementToText, OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _normalizeRect = normalizeRect;
            _normalizePointForRendering = normalizePointForRendering;
            LorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        protected ILorlaLiaEnvironment LorlaLiaEnvironment { get; }
        protected IOptimizationRenderSettingsGeneral OptimizationRenderSettingsGeneral { get; private set; }

        public void Initialize()
        {
            OptimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();
        }

        protected Canvas Render(double width, double height, Action<WpfBaseRenderer, OptimizedPosition> draw)
        {
            var canvas = new Canvas { Width = width, Height = height };
            var renderSettings = new OptimizationRenderSettings { Scale = 1, LineThicknessScale = 1 };
            var renderer = new WpfBaseRenderer(canvas, _normalizeRect, _normalizePointForRendering, renderSettings);
            draw(renderer, new OptimizedPosition(_convertMeasurementToText, 0, 0, width, height));
            return canvas;
        }
    }
}
