/*
 * Draws one panel's holes at its sheet position and takes the same arguments as IDrawHoles.Draw.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.Interfaces
{

    public interface ISheetPanelHolesRenderer
    {
        void DrawPieceHoles(IOptimizedPosition position, IOptimizedPanelHoles holes, IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet sheet);
    }
}
