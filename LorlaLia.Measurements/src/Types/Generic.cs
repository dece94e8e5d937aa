/*
 * Handles plain numbers with no unit: text is parsed straight into the base measure, and the base
 * measure is written back as a plain number.
 */
namespace LorlaLia.Measurements.Types
{
    using System;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Services;

    public class Generic : IMeasurement
    {
        public Generic()
        {
        }
 
        public double ConvertTextToBaseMeasure(string generic)
        {
            string inText = generic;
            if (inText.Trim().Length == 0)
                return 0.0;

            generic = generic.ToLower().Replace(Environment.NewLine, "");

            return LorlaLiaConversion.ToDouble(generic);
        }

        public double ConvertTextToMeasurement(string measurementText)
        {
            return ConvertTextToBaseMeasure(measurementText);
        }

        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            double result = baseMeasure;
            // Concatenating with an empty string calls double.ToString, so the current culture
            // picks the decimal separator.
            return result + "";
        }
    }

}
