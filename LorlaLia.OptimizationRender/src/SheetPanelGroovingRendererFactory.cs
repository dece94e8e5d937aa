/*
 * Creates a new SheetPanelGroovingRenderer on each Create call from the given renderer, general
 * render settings and environment, returned through ISheetPanelGroovingRenderer; the factory keeps
 * no state.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelGroovingRendererFactory
	{
		public SheetPanelGroovingRendererFactory()
		{

		}

        public ISheetPanelGroovingRenderer Create(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			return new SheetPanelGroovingRenderer(renderer, optimizationRenderSettingsGeneral, lorlaLiaEnvironment);
		}

	}
}
