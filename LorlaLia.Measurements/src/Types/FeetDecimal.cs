/*
 * Handles feet with decimal inches. Text is parsed to millimetres by the injected
 * ImperialConvertTextToBase, and ConvertTextToMeasurement reports that value in feet. Formatting
 * uses the same whole-feet and remainder split as the fractional form but prints the inches as a
 * decimal.
 */
using System;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements.Types
{

    public class FeetDecimal : IMeasurement
    {
        private readonly FeetBase _feetBase;

        private readonly InchesBase _inchesBase;

        private readonly ImperialConvertTextToBase _imperialDecimalConvertTextToBase;

        private readonly MeasurmentSymbols _measurmentSymbols;


        public FeetDecimal(FeetBase feetBase, InchesBase inchesBase,
            ImperialConvertTextToBase imperialDecimalConvertTextToBase, MeasurmentSymbols measurmentSymbols)
        {
            _measurmentSymbols = measurmentSymbols;
            _feetBase = feetBase;
            _imperialDecimalConvertTextToBase = imperialDecimalConvertTextToBase;
            _inchesBase = inchesBase;
        }

        public double ConvertTextToBaseMeasure(string measurementText)
        {
            return _imperialDecimalConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
        }

        public double ConvertTextToMeasurement(string measurementText)
        {
            var baseMeasure = _imperialDecimalConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
            return _feetBase.ConvertBaseToFeet(baseMeasure);
        }


        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            var feet = _feetBase.ConvertBaseToFeet(baseMeasure);

            var wholeFeet = Math.Floor(feet);

            var inches = _feetBase.ConvertFeetToBase(feet - wholeFeet);

            var inches2 = _inchesBase.ConvertBaseToInches(inches);
            // Inches are rounded to four decimals, so a remainder such as 3.37007 prints as
            // 3.3701.
            var inches3 = Math.Round(inches2, 4);

            // A remainder that rounds to a full 12 inches carries into the feet.
            if (inches3 >= 12)
            {
                wholeFeet += 1;
                inches3 = 0;
            }

            // N0 prints whole feet with no decimals but with the current culture's group
            // separators, so 1234 feet shows as 1,234 in English cultures. The inches use default
            // formatting.
            return string.Format("{0:N0}{1} {2}{3}",
                wholeFeet,
                _measurmentSymbols.FeetSymbol,
                inches3,
                _measurmentSymbols.InchesSymbol);
        }
    }
}
