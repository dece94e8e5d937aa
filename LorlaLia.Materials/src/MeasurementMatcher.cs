/*
 * GenericParse returns true only when the two MeasurementTypes values are equal under ==, and
 * false otherwise.
 */
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Materials
{
    public class MeasurementMatcher
    {
        public MeasurementMatcher()
        {
        }

        public bool GenericParse(MeasurementTypes measurementTypes, MeasurementTypes match)
        {
            if (measurementTypes == match)
            {
                return true;
            }

            return false;
        }
    }
}
