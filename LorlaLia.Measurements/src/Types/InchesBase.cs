/*
 * Converts between inches and the base unit by the factor 25.4, the number of millimetres in an
 * inch: multiply to reach base, divide to return.
 */
namespace LorlaLia.Measurements.Types
{
    using Interfaces;

    public class InchesBase

    {
        private const double inch = 25.4;

        public InchesBase()
        {
        }

        public double ConvertBaseToInches(double baseval)
        {
            return baseval / inch;
        }

        public double ConvertInchesToBase(double baseval)
        {
            return baseval * inch;
        }
    }


}
