/*
 * Converts between doubles and integers that count hundredths, and turns a bool into 1 or 0.
 */
using System;
using LorlaLia.Services;

namespace LorlaLia.Optimize
{
    public static class ConvertExtensions
    {
        public static int ConvertToTwoPrecisionInt(this double value)
        {
            // Rounding first keeps at most two decimals, so 3.456 becomes 3.46 and then about 346
            // before ToInt32.
            value = Math.Round(value, 2);
            value *= 100;
            return value.ToInt32();
        }

        public static double ConvertToDouble(this int twoPrecisionInt)
        {
            return Math.Round(twoPrecisionInt * 0.01, 2);
        }

        public static int ConvertToInt(this bool value)
        {
            return value ? 1 : 0;
        }
    }
}
