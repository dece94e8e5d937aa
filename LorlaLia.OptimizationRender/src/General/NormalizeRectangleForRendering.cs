/*
 * Normalizes a rectangle through the injected rectangle normalizer, then shrinks it for Inside
 * line placement or expands it for Outside placement. Middle placement leaves it as returned.
 * Unlike the line normalizer, which shifts by half the thickness, this passes the full line
 * thickness to Shrink and Expand.
 */
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender.General
{
    public class NormalizeRectangleForRendering : INormalizeRectangleForRendering
    {
        private readonly INormalizeRect _normalizeRect;

        public NormalizeRectangleForRendering(INormalizeRect normalizeRect)
        {
            _normalizeRect = normalizeRect;
        }

        public IRenderRect Normalize(IRenderRect renderRect, double lineThickness,
            IBaseRenderer baseRendererBase)
        {
            var renderRect1 = _normalizeRect.Normalize(renderRect, baseRendererBase);
            if (baseRendererBase.OptimizationRenderSettings.LinePlacement == RenderLinePlacement.Inside)
                renderRect1.Shrink(lineThickness);
            if (baseRendererBase.OptimizationRenderSettings.LinePlacement == RenderLinePlacement.Outside)
                renderRect1.Expand(lineThickness);
            return renderRect1;
        }
    }
}
