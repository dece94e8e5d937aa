/*
 * Draws the edging around one placed panel using edging settings.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IDrawEdging
    {
        void DrawEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings);
    }
}
