/*
 * Creates a SheetPanelLabelRenderer bound to whichever base renderer is passed to Create.
 */
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelNameRendererFactory
    {
        public SheetPanelNameRendererFactory()
        {
        }

        public SheetPanelLabelRenderer Create(IBaseRenderer renderer)
        {
            return new SheetPanelLabelRenderer(renderer);
        }
    }
}
