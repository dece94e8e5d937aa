/*
 * Pair of double coordinates; the setters are private, so the values are fixed once the point is
 * built.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPoint : IOptimizedPoint
    {
        public OptimizedPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
    }
}
