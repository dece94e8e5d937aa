using System.Globalization;
using System.Windows.Controls;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// Draws the grooves of one panel on a canvas of the panel's size, through the same grooving
    /// renderer as the optimized layouts and with the screen drawing settings.
    /// </summary>
    public class PanelPreviewGroovingRenderer : PanelPreviewRenderer, IPanelPreviewGroovingRenderer
    {
        private readonly IGroovingFactory _groovingFactory;
        private readonly SheetPanelGroovingRendererFactory _sheetPanelGroovingRendererFactory;

        public PanelPreviewGroovingRenderer(IGroovingFactory groovingFactory, IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, SheetPanelGroovingRendererFactory sheetPanelGroovingRendererFactory,
            INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, ILorlaLiaEnvironment lorlaLiaEnvironment)
            : base(convertMeasurementToText, optimizationRenderSettingsGeneralFactory, normalizeRect, normalizePointForRendering, lorlaLiaEnvironment)
        {
            _groovingFactory = groovingFactory;
            _sheetPanelGroovingRendererFactory = sheetPanelGroovingRendererFactory;
        }

        public Canvas RenderGroovingLines(double width, double height, string groovingLength1, string groovingLength2, string groovingWidth1, string groovingWidth2)
        {
            return Render(width, height, (renderer, position) => _sheetPanelGroovingRendererFactory.Create(renderer, OptimizationRenderSettingsGeneral, LorlaLiaEnvironment)
                .DrawPieceGrooving(position, new OptimizedPanelGrooving(_groovingFactory, width.ToString(CultureInfo.InvariantCulture), height.ToString(CultureInfo.InvariantCulture),
                    groovingLength1, groovingLength2, groovingWidth1, groovingWidth2), new GroovingRenderSettings(OptimizationRenderSettingsGeneral.GroovingRenderLine), null));
        }
    }
}
