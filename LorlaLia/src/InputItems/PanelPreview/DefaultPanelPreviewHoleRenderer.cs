using System.Windows.Controls;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// Draws the holes of one panel on a canvas of the panel's size, through the same holes renderer
    /// as the optimized layouts and with the screen drawing settings.
    /// </summary>
    public class DefaultPanelPreviewHoleRenderer : PanelPreviewRenderer, IPanelPreviewHoleRenderer
    {
        private readonly IHolesFactory _holesFactory;
        private readonly SheetPanelHolesRendererFactory _sheetPanelHolesRendererFactory;

        public DefaultPanelPreviewHoleRenderer(IHolesFactory holesFactory, IConvertMeasurementToText convertMeasurementToText,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, SheetPanelHolesRendererFactory sheetPanelHolesRendererFactory,
            INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, ILorlaLiaEnvironment lorlaLiaEnvironment)
            : base(convertMeasurementToText, optimizationRenderSettingsGeneralFactory, normalizeRect, normalizePointForRendering, lorlaLiaEnvironment)
        {
            _holesFactory = holesFactory;
            _sheetPanelHolesRendererFactory = sheetPanelHolesRendererFactory;
        }

        public Canvas RenderHoles(double width, double height, string holeLength1, string holeLength2, string holeWidth1, string holeWidth2)
        {
            return Render(width, height, (renderer, position) => _sheetPanelHolesRendererFactory.Create(renderer, OptimizationRenderSettingsGeneral, LorlaLiaEnvironment)
                .DrawPieceHoles(position, new OptimizedPanelHoles(_holesFactory, holeLength1, holeLength2, holeWidth1, holeWidth2, false),
                    new HoleRenderSettings(OptimizationRenderSettingsGeneral.HoleRenderLine), null));
        }
    }
}
