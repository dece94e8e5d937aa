using System.Globalization;
using System.Windows.Controls;
using LorlaLia.Domain.Grooving.Interfaces;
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
    /// Draws the grooves of one panel on a canvas of the panel's size, through the same grooving
    /// renderer as the optimized layouts and with the screen drawing settings.
    /// </summary>
    public class PanelPreviewGroovingRenderer : IPanelPreviewGroovingRenderer
    {
        private readonly IGroovingFactory _groovingFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly SheetPanelGroovingRendererFactory _sheetPanelGroovingRendererFactory;
        private readonly INormalizeRect _normalizeRect;
        private readonly INormalizePointForRendering _normalizePointForRendering;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;

        public PanelPreviewGroovingRenderer(IGroovingFactory groovingFactory, IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, SheetPanelGroovingRendererFactory sheetPanelGroovingRendererFactory,
            INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _groovingFactory = groovingFactory;
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _sheetPanelGroovingRendererFactory = sheetPanelGroovingRendererFactory;
            _normalizeRect = normalizeRect;
            _normalizePointForRendering = normalizePointForRendering;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Initialize()
        {
            _optimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();
        }

        public Canvas RenderGroovingLines(double width, double height, string groovingLength1, string groovingLength2, string groovingWidth1, string groovingWidth2)
        {
            var canvas = new Canvas { Width = width, Height = height };
            var renderSettings = new OptimizationRenderSettings { Scale = 1, LineThicknessScale = 1 };
            var renderer = new WpfBaseRenderer(canvas, _normalizeRect, _normalizePointForRendering, renderSettings);
            var groovings = new OptimizedPanelGrooving(_groovingFactory, width.ToString(CultureInfo.InvariantCulture), height.ToString(CultureInfo.InvariantCulture),
                groovingLength1, groovingLength2, groovingWidth1, groovingWidth2);
            var position = new OptimizedPosition(_convertMeasurementToText, 0, 0, width, height);
            _sheetPanelGroovingRendererFactory.Create(renderer, _optimizationRenderSettingsGeneral, _lorlaLiaEnvironment)
                .DrawPieceGrooving(position, groovings, new GroovingRenderSettings(_optimizationRenderSettingsGeneral.GroovingRenderLine), null);
            return canvas;
        }
    }
}
