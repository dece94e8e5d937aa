/*
 * Works out the scale at which the whole view fits its container both ways, leaving 50 of margin:
 * an 850 x 650 container and a 1320 x 2540 view give min(600/2540, 800/1320) = 0.236.
 */
using System;
using LorlaLia.Interfaces.Render;

namespace LorlaLia.OptimizedResults
{
    public class ScaleToView : IScaleToView
    {
        public float Scale(double containerHeight, double containerWidth, double viewHeight, double viewWidth)
        {
            return (float)Math.Min((containerHeight - 50) / viewHeight, (containerWidth - 50) / viewWidth);
        }
    }
}
