/*
 * An immutable 2D point: X and Y are set once in the constructor and can't be changed afterwards.
 */
namespace LorlaLia.Optimize
{
    using System.Diagnostics;

    using LorlaLia.Optimize.Interfaces;

    public class OptimizedPoint : IOptimizedPoint
    {
        /// <summary>
        /// The backing fields are hidden from the debugger, so only X and Y appear when an instance
        /// is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double optimizedPointX;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double optimizedPointY;

        public OptimizedPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X
        {
            get => optimizedPointX;
            private set => optimizedPointX = value;
        }

        public double Y
        {
            get => optimizedPointY;
            private set => optimizedPointY = value;
        }
    }
}
