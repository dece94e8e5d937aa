/*
 * Writes a decimal inch value as whole inches and a fraction, ending with the inches symbol from
 * the injected MeasurmentSymbols. The value is turned into a fraction and split into whole and
 * remainder. The remainder is then rescaled to the requested base denominator before
 * Fractions.Simplify builds the text. The Fractions helper is created per instance rather than
 * injected.
 */
using System;
using LorlaLia.Measurements.Maths;
using LorlaLia.Services;

namespace LorlaLia.Measurements.Types
{

    public class ConvertDoubleInchToFraction
    {
        private readonly MeasurmentSymbols _measurmentSymbols;
        private readonly Fractions _fractions;


        public ConvertDoubleInchToFraction(MeasurmentSymbols measurmentSymbols)
        {
            _measurmentSymbols = measurmentSymbols;
            _fractions = new Fractions();
        }


        public string ConvertDouble(double inches, int baseDenomiator)
        {
            // 2 conversions because we have two possibilities
            // - first: demoninator is not changed, just numerator
            // - second: denominator is normalized to baseDenominator!

            // example: The value of 2.6875
            // SimpleFraction:       2-phis, 11/16
            // Fraction result: 2  11/16

            // Possiblity 1 --> when divided by numerator leaves no residual
            // baseDenominator =4 ===> can be divided by 2 (numbers 4, 2, 1)
            // possiblity 2 --> when base denominator can be divided by the denominator
            // baseDenominator = 16 ===> number 11 is not one of (16, 8, 4, 2, 1) because it is a prime!

            var simpleFraction = inches.ToFraction();
            // For 2.6875 taken as 43/16, these give 2 whole inches and 11 left over.
            var wholeNumber = simpleFraction.Numerator/simpleFraction.Denominator;
            var inchesNumerator = simpleFraction.Numerator%simpleFraction.Denominator;

            var fractionDenominator = simpleFraction.Denominator;
            var minimumDenominator = baseDenomiator;
            var baseDenominatorResult = baseDenomiator;

            // The leftover numerator is moved into base units and rounded: for 11/16 with base 32,
            // 32/16 * 11 = 22; for 1/3, 32/3 * 1 rounds to 11.
            var numerator = (double)baseDenomiator;
            numerator /= fractionDenominator;

            var numerator2 = (double)inchesNumerator;
            numerator2 *= numerator;

            var numerator3 = LorlaLiaConversion.ToInt32(Math.Round(numerator2, 0));

            // If the denominator divides the base, the scaling is undone and 22/32 returns to
            // 11/16. Otherwise the rounded numerator stays over the base, so 1/3 snaps to 11/32.
            if (minimumDenominator%simpleFraction.Denominator == 0)
            {
                var divider = minimumDenominator/simpleFraction.Denominator;
                // This can only happen when baseDenomiator is 0, because 0 is divisible by every
                // denominator.
                if (divider == 0)
                    throw new ApplicationException("Can not be zero divider in result");
                numerator3 = numerator3/divider;

                baseDenominatorResult = minimumDenominator/divider;
            }


            var fractionString = _fractions.Simplify(wholeNumber, numerator3, baseDenominatorResult);

            return ManagedString(fractionString);
        }


        private string ManagedString(string fractionString)
        {
            // An empty Simplify result is shown as 0 followed by the inches symbol.
            if (ResultIsEmpty(fractionString))
            {
                return string.Format("0{0}", _measurmentSymbols.InchesSymbol);
            }

            return string.Format("{0}{1}", fractionString, _measurmentSymbols.InchesSymbol);
        }


        private static bool ResultIsEmpty(string fractionString)
        {
            return (fractionString == string.Empty);
        }
    }
}
