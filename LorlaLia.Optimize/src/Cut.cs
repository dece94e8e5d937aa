/*
 * Models one straight saw cut by its two end points and its blade thickness, all fixed at
 * construction. Length adds the horizontal and the vertical span, each only when it is not about
 * zero, so a slanted cut yields the sum of both.
 */
using System;
using LorlaLia.Measurements.Numbers;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class Cut : ICut
    {
        public Cut(double topX, double topY, double bottomX, double bottomY, double thick)
        {
            TopX = topX;
            TopY = topY;
            BottomY = bottomY;
            BottomX = bottomX;
            Thick = thick;
        }

        /// <summary>
        /// Builds a new point object on every read.
        /// </summary>
        public IOptimizedPoint Top
        {
            get { return new OptimizedPoint(TopX, TopY); }
        }

        public IOptimizedPoint Bottom
        {
            get { return new OptimizedPoint(BottomX, BottomY); }
        }

        public double TopX { get; private set; }
        public double TopY { get; private set; }
        public double BottomX { get; private set; }
        public double BottomY { get; private set; }
        public double Thick { get; private set; }

        /// <summary>
        /// For example, top (0, 10) and bottom (250, 10) give 250, because the vertical difference
        /// is about zero and is skipped.
        /// </summary>
        public double Length
        {
            get
            {
                double lengthDelta = 0;
                if (HorizontalLengthDeltaExists())
                    lengthDelta += Math.Abs(TopX - BottomX);
                if (VerticalLengthDeltaExists())
                    lengthDelta += Math.Abs(TopY - BottomY);
                return lengthDelta;                
            }
        }

        bool VerticalLengthDeltaExists()
        {
            return (TopY - BottomY).IsNotAboutZero();
        }

        bool HorizontalLengthDeltaExists()
        {
            return (TopX - BottomX).IsNotAboutZero();
        }

    }
}
