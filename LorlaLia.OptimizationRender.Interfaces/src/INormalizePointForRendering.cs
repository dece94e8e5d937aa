/*
 * Maps a single point into render space using an offset and render settings.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface INormalizePointForRendering
    {
        IRenderPoint Normalize(IRenderPoint pos, IRenderPoint offset, IOptimizationRenderSettings optimizationRenderSettings);
    }
}
