/*
 * Maps a rectangle into render space using the renderer's settings.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface INormalizeRect
    {
        IRenderRect Normalize(IRenderRect renderRect, IBaseRenderer baseRenderer);
    }
}
