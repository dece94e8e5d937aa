/*
 * Presents a measurement in inches as fractional text. Parsing is delegated to
 * ImperialConvertTextToBase, and output converts the base value to inches and hands it to
 * ConvertDoubleInchToFraction.
 */
namespace LorlaLia.Measurements.Types
{
    using Interfaces;
    using LorlaLia.Measurements.Maths;
    using Services;

    public class InchesBase32 : IMeasurement
    {
        private readonly InchesBase inchesBase;
        private readonly ImperialConvertTextToBase imperialConvertTextToBase;
        private readonly ConvertDoubleInchToFraction decimalInchToFraction;
        private const int decimalPlaces = 32;

        public InchesBase32(InchesBase measurementToInches, ImperialConvertTextToBase imperialFractionConvertTextToBase, ConvertDoubleInchToFraction doubleInchToFraction)
        {
            this.inchesBase = measurementToInches;
            this.imperialConvertTextToBase = imperialFractionConvertTextToBase;
            this.decimalInchToFraction = doubleInchToFraction;
        }

        public double ConvertTextToBaseMeasure(string measurementText)
        {
            return this.imperialConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
        }

        public double ConvertTextToMeasurement(string measurementText)
        {
            double inch = this.imperialConvertTextToBase.ConvertTextToBaseMeasure(measurementText);
            // Returns inches rather than the base unit; for 6" the base value 152.4 divides back
            // to 6.
            return this.inchesBase.ConvertBaseToInches(inch);
        }

        public string ConvertBaseMeasureToText(double baseMeasure)
        {
            var inches = this.inchesBase.ConvertBaseToInches(baseMeasure);
            // The constant named decimalPlaces, 32, is what ConvertDouble receives as its second
            // argument; a base value of 38.1 arrives there as 1.5.
            return this.decimalInchToFraction.ConvertDouble(inches, decimalPlaces);
        }
    }
}
