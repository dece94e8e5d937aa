/*
 * Builds a position from edge coordinates by turning them into left, top, width and height.
 */
using LorlaLia.Measurements;

using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPositionFactory : IOptimizedPositionFactory
    {
        readonly IConvertMeasurementToText _convertMeasurementToText;

        public OptimizedPositionFactory(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }

        public IOptimizedPosition Create(double left, double top, double right, double bottom)
        {
            // Example: left 100, right 700, top 50 and bottom 450 give a width of 600 and a height
            // of 400. Nothing checks the order, so a right edge below the left one gives a
            // negative width.
            var widthDbl = right - left;
            var heightDbl = bottom - top;

            return new OptimizedPosition(_convertMeasurementToText, left, top, widthDbl, heightDbl);
        }
    }
}
