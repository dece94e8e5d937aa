/*
 * Classifies a float as zero or not by comparing its magnitude with Single.Epsilon. The negative
 * form only inverts the positive one, so the two always give opposite answers.
 */
using System;

namespace LorlaLia.Measurements.Numbers
{
    public static class FloatExtensionMethods
    {
        /// <summary>
        /// Allowing for precision errors, tests whether an Float is 
        /// about zero or not.
        /// </summary>
        /// <param name="value">THe Float to check</param>
        /// <returns>True if it is about zero</returns>
        public static bool IsAboutZero(this float value)
        {
            // Single.Epsilon is the smallest positive float, so only 0, -0 and plus or minus
            // Epsilon count as zero; 1e-7, for example, returns false here.
            if (Math.Abs(value) > Single.Epsilon)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Allowing for precision errors, tests whether an Float is 
        /// about zero or not.
        /// </summary>
        /// <param name="value">THe Float to check</param>
        /// <returns>True if it is NOT about zero</returns>
        public static bool IsNotAboutZero(this float value)
        {
            return !IsAboutZero(value);
        }

    }
}
