/*
 * Draws a panel's holes at its position on the sheet, using hole line settings.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IDrawHoles
    {
        void Draw(IOptimizedPosition position, IOptimizedPanelHoles holes, IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet sheet);
    }
}
