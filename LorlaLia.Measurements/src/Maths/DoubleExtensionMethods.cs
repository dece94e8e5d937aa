/*
 * Compares doubles with a tolerance relative to their size, and turns a decimal into a numerator
 * and denominator by trying ever larger denominators until the ratio matches the value at ten
 * decimal places.
 */
using System;
using LorlaLia.Services;

namespace LorlaLia.Measurements.Maths
{
    public static class DoubleExtensionMethods
    {
        public static bool AboutEqual(this double value, double comparisonValue)
        {
            //http://floating-point-gui.de/errors/comparison/

            double epsilon = Math.Max(Math.Abs(value), Math.Abs(comparisonValue))*1E-15;
            // The tolerance scales with the larger magnitude, so 0 equals only itself: comparing 0
            // with 1E-20 gives a tolerance of 1E-35 and returns false.
            return (Math.Abs(value - comparisonValue) <= epsilon);
        }

        public static SimpleFraction ToFraction(this double originalValue)
        {
            int numerator = 1;
            int denominator = 1;

            //Takes e.g. 0.377 and converts it to fraction 377/1000 (i.e. numerator = 377 and denominator = 1000)

            originalValue = Math.Round(originalValue, 10);

            double candidate = numerator/denominator;
            candidate = Math.Round(candidate, 10);

            // Below the target the numerator rises; above it the denominator rises and the
            // numerator jumps to the converted value times the new denominator. For 1.5, 1/1 is
            // low, 2/1 is high, then 3/2 matches.
            while (candidate != originalValue)
            {
                // numerator/denominator < originalValue
                if (candidate < originalValue)
                {
                    numerator++;
                }
                else
                {
                    denominator++;
                    numerator = LorlaLiaConversion.ToInt32(originalValue*denominator);
                }

                candidate = numerator;
                candidate /= denominator;

                candidate = Math.Round(candidate, 10);
            }

            return new SimpleFraction(numerator, denominator);
        }
    }
}
