/*
 * Turns measurement text into a millimetre number and back: input text has the millimetre symbol
 * stripped and the remainder parsed as a double, while output writes the number followed by a
 * space and the symbol, the same form the parser strips.
 */
using System;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Measurements.Types
{
    public class Measurement : IMeasurement
    {
        public Measurement()
        {
        }

        public double ConvertTextToBaseMeasure(string millimeters)
        {
            string woManin = millimeters;
            // Blank or whitespace-only text yields zero without being parsed.
            if (woManin.Trim().Length == 0)
                return 0;

            woManin = woManin.ToLower().Replace(" " + Resources.SymbolMillimeters, "");
            woManin = woManin.ToLower().Replace(Resources.SymbolMillimeters, "");
            return LorlaLiaConversion.ToDouble(woManin);
        }

        public double ConvertTextToMeasurement(string measurementText)
        {
            return ConvertTextToBaseMeasure(measurementText);
        }

        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            double millimeters = baseMeasure;
            return string.Format("{0} {1}", millimeters, Resources.SymbolMillimeters);
        }
    }
}
