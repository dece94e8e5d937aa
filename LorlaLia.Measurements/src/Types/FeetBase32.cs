/*
 * Handles feet with fractional inches. Text is parsed to millimetres by the injected
 * ImperialConvertTextToBase, and ConvertTextToMeasurement turns that result into decimal feet.
 * Formatting splits millimetres into whole feet and a remaining inch value, which
 * ConvertDoubleInchToFraction writes as a fraction over 32.
 */
using System;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Measurements.Types
{
    public class FeetBase32 : IMeasurement
    {
        private readonly InchesBase _inchesBase;

        private readonly FeetBase _feetBase;

        private readonly ImperialConvertTextToBase _imperialFractionConvertTextToBase;

        private readonly ConvertDoubleInchToFraction _doubleInchToFraction;

        private readonly MeasurmentSymbols _measurmentSymbols;


        private const int BaseDenominator = 32;


        public FeetBase32(InchesBase measurementToInches,
            ImperialConvertTextToBase imperialFractionConvertTextToBase,
            ConvertDoubleInchToFraction doubleInchToFraction, FeetBase feetBase, MeasurmentSymbols measurmentSymbols)
        {
            _measurmentSymbols = measurmentSymbols;
            _inchesBase = measurementToInches;
            _imperialFractionConvertTextToBase = imperialFractionConvertTextToBase;
            _doubleInchToFraction = doubleInchToFraction;
            _feetBase = feetBase;
        }

        public double ConvertTextToBaseMeasure(string measurementText)
        {
            return _imperialFractionConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
        }


        public double ConvertTextToMeasurement(string measurementText)
        {
            var baseMeasure = _imperialFractionConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
            return _feetBase.ConvertBaseToFeet(baseMeasure);
        }


        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            var feet = _feetBase.ConvertBaseToFeet(baseMeasure);

            // Floor rather than truncation, so a negative value gives one lower whole foot and a
            // positive remainder: -0.5 ft becomes -1 ft plus 0.5 ft.
            var wholeFeet = Math.Floor(feet);

            // The fractional foot goes back to millimetres so that InchesBase can express it in
            // inches.
            var inches = _feetBase.ConvertFeetToBase(feet - wholeFeet);

            var inches2 = _inchesBase.ConvertBaseToInches(inches);

            // A remainder that rounds to a full 12 inches at this precision carries into the feet.
            if (Math.Round(inches2 * BaseDenominator) >= 12 * BaseDenominator)
            {
                wholeFeet += 1;
                inches2 = 0;
            }

            var result = _doubleInchToFraction.ConvertDouble(inches2, BaseDenominator);

            // Feet are zero-padded to three digits, so 3 feet prints as 003, then the feet symbol,
            // a space and the fraction text.
            return string.Format("{0:000}{1} {2}", wholeFeet, _measurmentSymbols.FeetSymbol, result);
        }
    }
}
