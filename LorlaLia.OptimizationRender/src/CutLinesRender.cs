/*
 * Draws every cut of an optimized sheet as a solid line from the cut's top point to its bottom
 * point, on the outer-boundary DXF layer, but only when the general render settings have cut lines
 * switched on.
 */
using LorlaLia.Infrastructure.Globalization;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using netDxf.Tables;

namespace LorlaLia.OptimizationRender
{
    public class CutLinesRender
    {
        private readonly IBaseRenderer _renderer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public CutLinesRender(IBaseRenderer renderer, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _renderer = renderer;
        }

        private void DrawCutLine(ICut cut, IRenderLine renderLine, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // The insert point is the origin, so cut coordinates are drawn without any shift.
            var insertPoint = new OptimizedPoint(0, 0);
            // Both conditions are needed: a material override alone keeps the settings line. When
            // both hold, the colour is kept and the thickness becomes the material's blade
            // thickness.
            if (uniqueOptimizedSheet.Material.OverrideBladeThickness && _lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                renderLine = new RenderLine(renderLine.LineColour, uniqueOptimizedSheet.Material.BladeThickness);
            }
            _renderer.DrawSolidLine(new RenderPoint(cut.Top), new RenderPoint(cut.Bottom), new RenderPoint(insertPoint), renderLine, RenderLinePlacement.Inside, uniqueOptimizedSheet.Size, new Layer(Strings.DxfLayerOuterBoundary));
        }

        public void Draw(IUniqueOptimizedSheet mySheet, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            if (!optimizationRenderSettingsGeneral.DisplayCutLines) return;

            foreach (var cut in mySheet.Cuts)
            {
                DrawCutLine(cut, optimizationRenderSettingsGeneral.CutRenderLine, mySheet);
            }
        }
    }
}
