/*
 * Works like rectangle normalisation but is also given the outline line thickness.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface INormalizeRectangleForRendering
    {
        IRenderRect Normalize(IRenderRect renderRect, double lineThickness, IBaseRenderer baseRendererBase);
    }
}
