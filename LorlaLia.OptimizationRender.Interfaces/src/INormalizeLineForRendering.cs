/*
 * Maps a line into render space from an offset, a line thickness and render settings.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface INormalizeLineForRendering
    {
        IRenderGrid Normalize(IRenderGrid grid, IRenderPoint offset, double lineThickness, IOptimizationRenderSettings optimizationRender);
    }
}
