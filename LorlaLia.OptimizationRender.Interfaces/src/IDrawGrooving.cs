/*
 * Draws a panel's grooves at its position on the sheet, using grooving line settings.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IDrawGrooving
    {
        void Draw(IOptimizedPosition position, IOptimizedPanelGrooving groovings, IGroovingRenderSettings groovingRenderSettings, IUniqueOptimizedSheet sheet);
    }
}
