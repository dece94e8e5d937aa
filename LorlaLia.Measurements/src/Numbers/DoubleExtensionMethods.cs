/*
 * Classifies a double as zero or not by comparing its magnitude with Double.Epsilon. The negative
 * form only inverts the positive one, so the two always give opposite answers.
 */
using System;

namespace LorlaLia.Measurements.Numbers
{
    public static class DoubleExtensionMethods
    {
        /// <summary>
        /// Allowing for precision errors, tests whether a double is 
        /// about zero or not.
        /// </summary>
        /// <param name="value">The double to check</param>
        /// <returns>True if it is about zero</returns>
        public static bool IsAboutZero(this double value)
        {
            // Double.Epsilon is the smallest positive double, so only 0, -0 and plus or minus
            // Epsilon count as zero; 1e-15, for example, returns false here.
            if (Math.Abs(value) > Double.Epsilon)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Allowing for precision errors, tests whether a double is 
        /// about zero or not.
        /// </summary>
        /// <param name="value">The double to check</param>
        /// <returns>True if it is NOT about zero</returns>
        public static bool IsNotAboutZero(this double value)
        {
            return !IsAboutZero(value);
        }

    }
}
