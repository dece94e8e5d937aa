/*
 * Draws a piece's holes through a DrawHoles helper built once from the renderer and general
 * settings, but only while the environment reports the business edition as active.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelHolesRenderer : ISheetPanelHolesRenderer
	{
		private readonly DrawHoles _drawHoles;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		public SheetPanelHolesRenderer(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_drawHoles = new DrawHoles(renderer,optimizationRenderSettingsGeneral );
		}

		public void DrawPieceHoles(IOptimizedPosition position, IOptimizedPanelHoles holes,
		                           IHoleRenderSettings holeRenderSettings, IUniqueOptimizedSheet sheet)
		{
			// The edition is checked on every call, so while it is inactive DrawHoles is never
			// invoked and nothing is drawn.
			if (_lorlaLiaEnvironment.IsBusinessEditionActive)
			{
				_drawHoles.Draw(position, holes, holeRenderSettings, sheet);
			}
		}
	}
}
