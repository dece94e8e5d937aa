/*
 * Turns a mixed number back into a single numerator over the same denominator, undoing the split
 * made by Fraction: 2 1/2 becomes 5/2.
 */
namespace LorlaLia.Measurements.Maths
{
    public class SimpleFractionFactory
    {
        public SimpleFractionFactory()
        {
        }

        public SimpleFraction Create(Fraction fraction)
        {
            int numeratorForAssumingZeroWholeNumber = fraction.WholeNumber*fraction.Denominator;
            int realNumerator = fraction.Numerator + numeratorForAssumingZeroWholeNumber;

            return new SimpleFraction(realNumerator, fraction.Denominator);
        }
    }
}
