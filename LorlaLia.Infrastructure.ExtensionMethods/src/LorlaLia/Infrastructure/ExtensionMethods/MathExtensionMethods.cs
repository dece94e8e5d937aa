#region

using System;

#endregion

namespace LorlaLia.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Contains extension methods regarding math.
    /// </summary>
    public static class MathExtensionMethods
    {
        /// <summary>
        /// Rounds a double to a specific decimal place
        /// </summary>
        /// <param name="number">The number to round</param>
        /// <param name="digits">The number of digits to round to</param>
        /// <returns>The rounded number</returns>
        public static double RoundUp(this double number, int digits)
        {
            // Ceiling rounds toward positive infinity, so -1.25 with 1 digit gives -1.2, not -1.3.
            // Binary scaling can push an exact value up a step.
            return Math.Ceiling(number * Math.Pow(10, digits)) / Math.Pow(10, digits);
        }

        /// <summary>
        /// Rounds a decimal to a specific decimal place
        /// </summary>
        /// <param name="number">The number to round</param>
        /// <param name="digits">The number of digits to round to</param>
        /// <returns>The rounded number</returns>
        public static decimal RoundUp(this decimal number, int digits)
        {
            // Scales in decimal, so an exact amount such as 4.40 stays 4.40 instead of being pushed
            // up a step by binary rounding.
            var scale = (decimal)Math.Pow(10, digits);
            return Math.Ceiling(number * scale) / scale;
        }
    }
}
