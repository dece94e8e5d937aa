/*
 * Implements ISheetPanelEdgingRenderer by passing each panel and its edging settings to one
 * DrawEdgingPerpendicular built around the renderer given at construction.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelEdgingPerpendicularRenderer : ISheetPanelEdgingRenderer
	{
		private readonly DrawEdgingPerpendicular _drawEdgingPerpendicular;

		public SheetPanelEdgingPerpendicularRenderer(IBaseRenderer renderer)
			{
				_drawEdgingPerpendicular = new DrawEdgingPerpendicular(renderer);
			}

			public void DrawPieceEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
			{
				_drawEdgingPerpendicular.DrawEdging(panel, edgingRenderSettings);
			}

	}
}
