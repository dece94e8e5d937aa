/*
 * Holds a fixed drawing vector: a RenderPoint made from the given x and y, plus an angle, both set
 * once in the constructor.
 */
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class RenderVector : IRenderVector
    {
        public RenderVector(double x, double y, double angle)
        {
            Point = new RenderPoint(x, y);
            Angle = angle;
        }

        public IRenderPoint Point { get; private set; }

        public double Angle { get; private set; }
    }
}
