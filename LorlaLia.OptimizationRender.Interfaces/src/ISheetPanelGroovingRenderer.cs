/*
 * Draws one panel's grooves at its sheet position and takes the same arguments as
 * IDrawGrooving.Draw.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{

    public interface ISheetPanelGroovingRenderer
    {
        void DrawPieceGrooving(IOptimizedPosition position, IOptimizedPanelGrooving groovings, IGroovingRenderSettings groovingRenderSettings, IUniqueOptimizedSheet sheet);
    }
}
