/*
 * Parses imperial text such as 5'6" or 5'6 1/2" into the base unit, which is 25.4 per inch. An
 * inch mark is first appended if the text lacks one. The text is then checked by the fraction
 * checker or the decimal checker, depending on whether it has a fraction signature. It is split at
 * the first foot mark into a feet part and an inches part. Feet are read as an integer, and inches
 * as a number or, for fractions, through a SimpleFraction; the two converted values are summed.
 */
namespace LorlaLia.Measurements.Types
{
    using System.Linq;
    using LorlaLia.Measurements.Maths;
    using LorlaLia.Settings.Interfaces;
    using Services;

    public class ImperialConvertTextToBase
    {
        private readonly ImperialFractionFormatChecker imperialFractionFormatChecker;
        private readonly TextToSimpleFractionFactory textToSimpleFractionFactory;
        private readonly ImperialFormatMassager formatMassager;
        private readonly ImperialDecimalFormatChecker imperialDecimalFormatChecker;
        private readonly InchesBase inchesBase;
        private readonly FeetBase feetBase;
        private readonly ISettingsLocalization settings;

        public ImperialConvertTextToBase(ImperialDecimalFormatChecker imperialDecimalFormatChecker, ImperialFractionFormatChecker imperialFractionFormatChecker, TextToSimpleFractionFactory textToSimpleFractionFactory, ImperialFormatMassager imperialFormatMassager, ISettingsLocalization settings, FeetBase feetBase, InchesBase inchesBase)
        {
            this.imperialFractionFormatChecker = imperialFractionFormatChecker;
            this.textToSimpleFractionFactory = textToSimpleFractionFactory;
            this.imperialDecimalFormatChecker = imperialDecimalFormatChecker;
            this.formatMassager = imperialFormatMassager;
            this.settings = settings;
            this.feetBase = feetBase;
            this.inchesBase = inchesBase;
        }

        public double ConvertTextToBaseMeasure(string measurementText)
        {
            // The fraction signature is taken from the raw text, before massaging, and decides
            // both which checker runs and how the inches are read.
            bool hasFractions = new MeasurementDeterminer().HasFractionSignature(measurementText);

            string massagedMeasurementText = this.formatMassager.MassageToGoodFormat(measurementText);

            if (hasFractions)
            {
                this.imperialFractionFormatChecker.EnsureGoodImperialFractionFormat(massagedMeasurementText);
            }
            else
            {
                this.imperialDecimalFormatChecker.EnsureGoodImperialDecimalFormat(massagedMeasurementText);
            }

            // After this step the text holds a foot mark and an inch mark, so the split below also
            // works for a bare number: 6 becomes 6" from the massager and then '6"' here, giving
            // empty feet and inches 6.
            var massagedFeetMeasurementText = RemoveSpaceAfterFeet(massagedMeasurementText);

            var whole = GetFeet(massagedFeetMeasurementText);
            var fraction = GetInches(massagedFeetMeasurementText);

            // Text with feet only, such as 5' (massaged to 5'"), leaves an empty inches part,
            // which becomes 0.
            fraction = SubstituteZeroForEmpty(fraction);

            var inches = this.inchesBase.ConvertInchesToBase(LorlaLiaConversion.ToDouble(fraction));
            if (hasFractions)
            {
                // For fractions the inches are recomputed from the SimpleFraction's decimal value,
                // replacing the value from the line above.
                SimpleFraction f = this.textToSimpleFractionFactory.Create(fraction);
                inches = this.inchesBase.ConvertInchesToBase(f.DecimalValue);
            }

            // Feet are converted from an Int32, so only whole feet reach FeetBase.
            var feet = this.feetBase.ConvertFeetToBase(LorlaLiaConversion.ToInt32(whole));

            return inches + feet;
        }

        private string SubstituteZeroForEmpty(string fraction)
        {
            return fraction.Trim() == string.Empty ? "0" : fraction;
        }

        private string RemoveSpaceAfterFeet(string massagedMeasurementText)
        {
            var text = AddQuotesAroundNumber(massagedMeasurementText);
            var unitsRemoved = RemoveUnitsFromFeet(text);

            return unitsRemoved;
        }


        private string GetInches(string text)
        {
            string fraction = new string(text.SkipWhile(c => c != '\'')
                                        .Skip(1) // Skip the ' 
                                        .TakeWhile(c => c != '"')
                                        .ToArray());
            return fraction;
        }

        private string RemoveUnitsFromFeet(string text)
        {
            if (!text.Contains('"'))
            {
                return string.Format("{0}\"", text);
            }

            return text;
        }

        private string AddQuotesAroundNumber(string massagedMeasurementText)
        {
            if (!massagedMeasurementText.Contains('\''))
            {
                return string.Format("'{0}'", massagedMeasurementText);
            }

            return massagedMeasurementText;
        }

        private string GetFeet(string massagedMeasurementText)
        {
            string whole = new string(massagedMeasurementText.TakeWhile(c => c != '\'')
                            .ToArray());
            return whole;
        }
    }
}
