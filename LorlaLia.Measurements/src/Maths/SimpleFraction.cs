/*
 * Holds a fraction whose denominator is checked to be non-zero when it is built, so DecimalValue
 * can divide without any further guard.
 */
namespace LorlaLia.Measurements.Maths
{
    public class SimpleFraction
    {
        public SimpleFraction(int numerator, int denominator)
        {
            TrapDenominatorIsZero(denominator);
            Numerator = numerator;
            Denominator = denominator;
        }

        public int Numerator { get; private set; }

        public int Denominator { get; private set; }

        public double DecimalValue
        {
            get
            {
                // The numerator is cast to double before dividing, so 1 over 4 gives 0.25 where
                // integer division would give 0.
                var value = (double) Numerator/Denominator;
                return value;
            }
        }

        private static void TrapDenominatorIsZero(int denominator)
        {
            if (denominator == 0)
                throw new FractionDenominatorCannotBeZeroException();
        }
    }
}
