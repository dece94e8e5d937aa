/*
 * Adjusts a rectangle for drawing by first running the shared rectangle normalizer and then
 * growing the result by the stroke thickness according to the renderer's line placement setting.
 */
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers.Wpf
{
    public class NormalizeWpfRectangleForRendering : INormalizeRectangleForRendering
    {
        private readonly INormalizeRect _normalizeRect;

        public NormalizeWpfRectangleForRendering(INormalizeRect normalizeRect)
        {
            _normalizeRect = normalizeRect;
        }

        public IRenderRect Normalize(IRenderRect renderRect, double lineThickness, IBaseRenderer baseRendererBase)
        {
            var rect = _normalizeRect.Normalize(renderRect, baseRendererBase);

            // Middle placement uses Expand and Outside uses Expand2; any other placement returns
            // the normalized rectangle without a thickness adjustment.
            if (baseRendererBase.OptimizationRenderSettings.LinePlacement == RenderLinePlacement.Middle)
                rect.Expand(lineThickness);
            if (baseRendererBase.OptimizationRenderSettings.LinePlacement == RenderLinePlacement.Outside)
                rect.Expand2(lineThickness);

            return rect;
        }
    }
}
