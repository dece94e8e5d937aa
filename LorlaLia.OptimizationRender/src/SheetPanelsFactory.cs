/*
 * Creates a SheetPanelsRender bound to the given renderer, passing along the one
 * SheetPanelRendererFactory injected here, so every render it creates shares that factory.
 */
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelsFactory
    {
        private readonly SheetPanelRendererFactory _sheetPanelRendererFactory;

        public SheetPanelsFactory(SheetPanelRendererFactory sheetPanelRendererFactory)
        {
            _sheetPanelRendererFactory = sheetPanelRendererFactory;
        }

        public SheetPanelsRender Create(IBaseRenderer renderer)
        {
            return new SheetPanelsRender(renderer, _sheetPanelRendererFactory);
        }
    }
}
