/*
 * Builds a new SheetPanelHolesRenderer on every Create call, passing the renderer, general
 * settings and environment straight through; the factory itself keeps no state.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelHolesRendererFactory
	{
		public SheetPanelHolesRendererFactory()
		{
		}

		public ISheetPanelHolesRenderer Create(IBaseRenderer renderer,
		                                       IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral,
		                                       ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			return new SheetPanelHolesRenderer(renderer, optimizationRenderSettingsGeneral, lorlaLiaEnvironment);
		}

	}
}
