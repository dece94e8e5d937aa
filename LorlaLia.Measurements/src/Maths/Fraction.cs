/*
 * Holds a mixed number in normalised form: the constructor folds any whole part into the
 * numerator, rejects a zero denominator, divides both terms by their greatest common divisor and
 * splits the result into a whole part and a proper remainder. The values cannot change after
 * construction.
 */
using System.Diagnostics;

namespace LorlaLia.Measurements.Maths
{
    public class Fraction
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numerator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _denominator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _wholeNumber;

        public Fraction(int wholeNumber, int numerator, int denominator)
            : this(new SimpleFraction(numerator + wholeNumber * denominator, denominator))
        {
        }

        public Fraction(SimpleFraction simpleFraction)
        {
            // Checked before the divisor is computed; a zero numerator then gets the denominator
            // as divisor, so 0/5 ends as 0/1.
            AssertDenominatorDifferentThanZero(simpleFraction.Denominator);

            int euclid = MathExtra.Euclid(simpleFraction.Numerator, simpleFraction.Denominator);

            int num = simpleFraction.Numerator / euclid;
            int denom = simpleFraction.Denominator / euclid;

            // Integer division gives the whole part: 10/4 reduces to 5/2, so WholeNumber is 2,
            // Numerator 1, Denominator 2.
            WholeNumber = num / denom;
            Numerator = num - WholeNumber * denom;
            Denominator = denom;
        }

        public int Numerator
        {
            get { return _numerator; }
            private set { _numerator = value; }
        }

        public int Denominator
        {
            get { return _denominator; }
            private set { _denominator = value; }
        }

        public int WholeNumber
        {
            get { return _wholeNumber; }
            private set { _wholeNumber = value; }
        }

        private static void AssertDenominatorDifferentThanZero(int proposedDenominator)
        {
            if (proposedDenominator == 0)
                throw new FractionDenominatorCannotBeZeroException();
        }
    }
}
