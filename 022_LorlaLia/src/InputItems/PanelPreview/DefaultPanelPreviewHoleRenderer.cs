using System.Windows.Controls;
using LorlaLia.Domain.Holes.Interfaces;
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
    /// Draws the holes of one panel on a canvas of the panel's size, through the same holes renderer
    /// as the optimized layouts and with the screen drawing settings.
    /// </summary>
    public class DefaultPanelPreviewHoleRenderer : IPanelPreviewHoleRenderer
    {
        private readonly IHolesFactory _holesFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;
        private readonly SheetPanelHolesRendererFactory _sheetPanelHolesRendererFactory;
        private readonly INormalizeRect _normalizeRect;
        private readonly INormalizePointForRendering _normalizePointForRendering;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;

        public DefaultPanelPreviewHoleRenderer(IHolesFactory holesFactory, IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, SheetPanelHolesRendererFactory sheetPanelHolesRendererFactory,
            INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _holesFactory = holesFactory;
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
            _sheetPanelHolesRendererFactory = sheetPanelHolesRendererFactory;
            _normalizeRect = normalizeRect;
            _normalizePointForRendering = normalizePointForRendering;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Initialize()
        {
            _optimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();
        }

        public Canvas RenderHoles(double width, double height, string holeLength1, string holeLength2, string holeWidth1, string holeWidth2)
        {
            var canvas = new Canvas { Width = width, Height = height };
            var renderSettings = new OptimizationRenderSettings { Scale = 1, LineThicknessScale = 1 };
            var renderer = new WpfBaseRenderer(canvas, _normalizeRect, _normalizePointForRendering, renderSettings);
            var holes = new OptimizedPanelHoles(_holesFactory, holeLength1, holeLength2, holeWidth1, holeWidth2, false);
            var position = new OptimizedPosition(_convertMeasurementToText, 0, 0, width, height);
            _sheetPanelHolesRendererFactory.Create(renderer, _optimizationRenderSettingsGeneral, _lorlaLiaEnvironment)
                .DrawPieceHoles(position, holes, new HoleRenderSettings(_optimizationRenderSettingsGeneral.HoleRenderLine), null);
            return canvas;
        }
    }
}
