/*
 * Turns edge coordinates into positions stored as an origin plus a size, each holding the
 * measurement-to-text converter given at construction.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPositionFactory : IOptimizedPositionFactory
    {
        #region Fields (1)

        private readonly IConvertMeasurementToText _convertMeasurementToText;

        #endregion Fields

        #region Constructors (1)

        public OptimizedPositionFactory(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }

        #endregion Constructors

        #region Methods (1)

        // Public Methods (1)

        public IOptimizedPosition Create(double left, double top, double right, double bottom)
        {
            // For example, left 10, right 110, top 5 and bottom 45 give width 100 and height 40;
            // nothing rejects reversed edges, which give negative sizes.
            var width = right - left;
            var height = bottom - top;

            return new OptimizedPosition(_convertMeasurementToText, left, top, width, height);
        }

        #endregion Methods
    }
}
