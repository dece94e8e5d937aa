/*
 * Formats a mixed number as text: the parts are first normalised by Fraction, which folds the
 * whole number in, reduces and splits off a new whole part, and then each part that is zero is
 * left out.
 */
using System;

namespace LorlaLia.Measurements.Maths
{
    public class Fractions
    {
        private const string FRACTION_SYMBOL = "/";

        public Fractions()
        {
        }

        public string Simplify(int wholeNumber, int numerator, int denominator)
        {
            return Simplify(new Fraction(wholeNumber, numerator, denominator));
        }

        private static string Simplify(Fraction fraction)
        {
            string fractionString = GetFractionString(fraction);
            string wholeNumberString = GetWholeNumber(fraction);

            // Trim drops the separator when either part is empty: Simplify(1, 6, 4) becomes 10/4,
            // reduced to 5/2 and printed as "2 1 / 2", while Simplify(0, 0, 5) returns an empty
            // string.
            return string.Format("{0} {1}", wholeNumberString, fractionString).Trim();
        }

        private static string GetFractionString(Fraction fraction)
        {
            string fractionString = String.Empty;

            if (!NumeratorIsZero(fraction))
            {
                // The slash is written with a space on each side, e.g. "1 / 2".
                fractionString = string.Format("{0} {1} {2}", fraction.Numerator, FRACTION_SYMBOL, fraction.Denominator);
            }

            return fractionString;
        }

        private static string GetWholeNumber(Fraction fraction)
        {
            string wholeNumberString = String.Empty;

            if (!WholeNumberIsZero(fraction))
            {
                wholeNumberString = string.Format("{0}", fraction.WholeNumber);
            }

            return wholeNumberString;
        }

        private static bool NumeratorIsZero(Fraction fraction)
        {
            return fraction.Numerator == 0;
        }

        private static bool WholeNumberIsZero(Fraction fraction)
        {
            return fraction.WholeNumber == 0;
        }
    }
}
