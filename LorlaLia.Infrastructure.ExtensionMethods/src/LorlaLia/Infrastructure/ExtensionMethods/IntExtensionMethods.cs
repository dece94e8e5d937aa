#region

using LorlaLia.Services;

#endregion

namespace LorlaLia.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Contains extensions methods regarding integers.
    /// </summary>
    public static class IntExtensionMethods
    {
        /// <summary>
        /// Ensures the number is between a starting point (by default 0) and an end point given as a parameter.
        /// </summary>
        /// <param name="number">The number to be tested for being within range.</param>
        /// <param name="rangeEnd">The range end.</param>
        /// <returns>An integer number in which the number is between boundaries.</returns>
        public static int EnsureNumberIsInRange(this int number,  int rangeEnd)
        {
            // Every branch below assigns, so -1 never escapes for a non-negative rangeEnd.
            var returnValue = -1;
            // Clamps into 0..rangeEnd inclusive, e.g. 7 with rangeEnd 5 gives 5, and -3 gives 0.
            if (number <= rangeEnd && !(number < 0))
            {
                returnValue = number;
            }
            else if (number > rangeEnd)
            {
                // With a negative rangeEnd, any number above it, including valid non-negative
                // ones, returns rangeEnd.
                returnValue = rangeEnd;
            }
            else if (number < 0)
            {
                returnValue = 0;
            }
            return returnValue;
        }
    }
}
