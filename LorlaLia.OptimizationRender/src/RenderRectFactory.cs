/*
 * Builds a RenderRect from an optimizer's placed position, passing its left, top, height and width
 * in that order.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class RenderRectFactory
	{
		public RenderRectFactory()
		{

		}

		public RenderRect Create(IOptimizedPosition optimizedPosition)
		{
			return new RenderRect(optimizedPosition.Left, optimizedPosition.Top, optimizedPosition.Height, optimizedPosition.Width);
		}
	}
}
