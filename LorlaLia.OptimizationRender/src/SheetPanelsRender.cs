namespace LorlaLia.OptimizationRender
{
    using System;

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;

    /// <summary>
    /// draws all panels of an optimized sheet
    /// </summary>
    public class SheetPanelsRender
    {
        private readonly IBaseRenderer baseRenderer;

        private readonly SheetPanelRendererFactory sheetPanelRendererFactory;

        /// <summary>Initializes a new instance of the <see cref="SheetPanelsRender"/> class.</summary>
        /// <param name="renderer">the basic render</param>
        /// <param name="sheetPanelRendererFactory">the factory that creates the specific logic of how to render the panels</param>
        public SheetPanelsRender(IBaseRenderer renderer, SheetPanelRendererFactory sheetPanelRendererFactory)
        {
            this.baseRenderer = renderer;
            this.sheetPanelRendererFactory = sheetPanelRendererFactory;
        }

        /// <summary>
        /// draws every layout panel of the sheet
        /// </summary>
        public void Draw(
            IUniqueOptimizedSheet sheet,
            IOptimizationRenderSettings optimizationRenderSettings,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral,
            EdgingRenderSettings edgingRenderSettings,
            PanelRenderSettings panelRenderSettings,
            GroovingRenderSettings groovingRenderSettings,
            HoleRenderSettings holeRenderSettings,
            Func<IOptimizedPanel, string> labeler)
        {
            // One panel renderer is built per sheet from the render settings and reused for all
            // its panels.
            var sheetPanelRenderer = this.sheetPanelRendererFactory.Create(this.baseRenderer, optimizationRenderSettings, optimizationRenderSettingsGeneral);
            // An empty layout list draws nothing.
            foreach (var panel in sheet.LayoutPanels)
            {
                sheetPanelRenderer.Draw(panel, panelRenderSettings, edgingRenderSettings, groovingRenderSettings, holeRenderSettings, optimizationRenderSettingsGeneral, labeler, sheet);
            }
        }
    }
}
