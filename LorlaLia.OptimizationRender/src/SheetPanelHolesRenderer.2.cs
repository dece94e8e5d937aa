/*
 * Builds and runs the hole renderer for a sheet panel. The factory hands its renderer, general
 * settings and environment to SheetPanelHolesRenderer, which wraps the first two in a DrawHoles.
 * On each DrawPieceHoles call it passes position, holes, hole settings and sheet to DrawHoles, but
 * only while the business edition is active.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelHolesRendererFactory
    {
        public SheetPanelHolesRendererFactory()
        {
        }

        public ISheetPanelHolesRenderer Create(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            return new SheetPanelHolesRenderer(renderer, optimizationRenderSettingsGeneral, lorlaLiaEnvironment);
        }
    }
    public class SheetPanelHolesRenderer : ISheetPanelHolesRenderer
    {
        private readonly DrawHoles                  holesRenderer;
        private readonly ILorlaLiaEnvironment         lorlaLiaEnvironment;
        public SheetPanelHolesRenderer(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            holesRenderer = new DrawHoles(renderer, optimizationRenderSettingsGeneral);
        }
        public void DrawPieceHoles(IOptimizedPosition position, IOptimizedPanelHoles holes, IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet sheet)
        {
            // With the business edition inactive, no DrawHoles call is made and the panel gets no
            // holes drawn.
            if(lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                holesRenderer.Draw(position, holes, holeRenderSettings, sheet);
            }
        }
    }
}
