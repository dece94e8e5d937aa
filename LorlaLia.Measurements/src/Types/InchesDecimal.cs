/*
 * Presents a measurement as decimal inches. Text is parsed through ImperialConvertTextToBase, and
 * the base value is written back as inches rounded to four places, followed by the inch symbol.
 */
namespace LorlaLia.Measurements.Types
{
    using System;
    using LorlaLia.Measurements.Interfaces;

    public class InchesDecimal : IMeasurement
    {
        private readonly InchesBase inchesBase;
        private readonly ImperialConvertTextToBase imperialConvertTextToBase;
        private readonly MeasurmentSymbols measurmentSymbols;

        public InchesDecimal(InchesBase inchesBase, ImperialConvertTextToBase imperialDecimalConvertTextToBase, MeasurmentSymbols measurmentSymbols)
        {
            this.measurmentSymbols = measurmentSymbols;
            this.inchesBase = inchesBase;
            this.imperialConvertTextToBase = imperialDecimalConvertTextToBase;
        }

        public double ConvertTextToBaseMeasure(string measurementText)
        {
            try
            {
                return this.imperialConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
            }
            catch (CharacterNotAllowedException)
            {
                return 0;
            }
        }

        public double ConvertTextToMeasurement(string measurementText)
        {
            double inch = this.imperialConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
            return this.inchesBase.ConvertBaseToInches(inch);
        }

        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            var inches = this.inchesBase.ConvertBaseToInches(baseMeasure);

            // Math.Round defaults to rounding halves to even; base 10 gives 0.393700787... inches
            // and prints as 0.3937" in the current culture's number format.
            var roundedInches = Math.Round(inches, 4);

            return string.Format("{0}{1}", roundedInches, measurmentSymbols.InchesSymbol);
        }
    }


}
