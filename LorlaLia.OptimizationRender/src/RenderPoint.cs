/*
 * Copies coordinates into its own mutable X and Y, so later in-place shifts and scaling never
 * change the point it was built from.
 */
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class RenderPoint : IRenderPoint
	{
		public double X {get; set; }
		public double Y {get; set; } 

        public RenderPoint(IOptimizedPoint optimizedPoint)
	    {
	        X = optimizedPoint.X;
	        Y = optimizedPoint.Y;
	    }

	    public RenderPoint(double x, double y)
	    {
            X = x;
	        Y = y;
	    }
        public RenderPoint(IRenderPoint point)
        {
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        /// Adds each axis separately in place, so (2, 3) shifted by (1, -1) becomes (3, 2).
        /// </summary>
        public void UniformAddition(IRenderPoint value)
	    {
	        X += value.X;
	        Y += value.Y;
	    }

        /// <summary>
        /// Scales both axes by the same factor in place, keeping proportions.
        /// </summary>
        public void UniformMultiplication(double value)
        {
            X *= value;
            Y *= value;
        }
	}
}
