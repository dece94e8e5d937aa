#region

using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LorlaLia.Services;
using System.Resources;
using EmbeddedResources;

#endregion

namespace LorlaLia.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Contains extension methods regarding string.
    /// </summary>
    public static class StringExtensionMethods
    {
        /// <summary>
        /// Determines whether this string is a number.
        /// </summary>
        /// <param name="number">The string to be tested for being a number</param>
        /// <returns>A boolean indicating whether or not it is a number</returns>
        public static bool IsNumeric(this string number)
        {
            double result;
            // Uses the current culture, so whether "1,5" counts as numeric depends on the machine
            // settings; null returns false.
            return double.TryParse(number, out result);
        }

        /// <summary>
        /// Determines whether the specified string is a boolean
        /// </summary>
        /// <param name="b">The string to be tested for being a boolean</param>
        /// <returns>True if the string is a boolean</returns>
        public static bool IsBool(this string b)
        {
            bool result;
            // Only "true"/"false" in any letter case, with surrounding whitespace allowed; "1" or
            // "yes" return false.
            return bool.TryParse(b, out result);
        }

        /// <summary>
        /// Gets double value from string
        /// </summary>
        /// <param name="value">The string to be parsed</param>
        /// <param name="noDecimals">The number of decimals to round the number to</param>
        /// <returns>double value from string</returns>
        public static double StringToDouble(this string value, int noDecimals)
        {
            double num;
            try
            {
                var toParse = value;
                num = LorlaLiaConversion.ToDouble(toParse);
                // Math.Round uses banker's rounding, so 2.5 with 0 decimals gives 2.
                num = Math.Round(num, noDecimals);
            }
            catch
            {
                // Any parse failure, null input or invalid decimal count collapses to 0,
                // indistinguishable from a real zero.
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Gets decimal value from currency  string
        /// </summary>
        /// <param name="value">The string to be parsed</param>
        /// <returns>decimal value of the string</returns>
        public static decimal StringCurrencyToDecimal(this string value)
        {
            decimal num;
            try
            {
                var thisCulture = CultureInfo.CurrentCulture;
                var toParse = value;
                // Only the current culture's symbol is removed; a foreign symbol makes the parse
                // fail and return 0.
                toParse = toParse.Replace(thisCulture.NumberFormat.CurrencySymbol, string.Empty);
                // NumberStyles.Any accepts group separators, parentheses and exponents in the
                // current culture.
                num = decimal.Parse(toParse, NumberStyles.Any);
            }
            catch
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Determines whether the specified text is email address.
        /// </summary>
        /// <param name="text">The text to test for being an email</param>
        /// <returns>
        /// 	<c>true</c> if the specified text is email address; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEmailAddress(this string text)
        {
            if (text != null)
            {
                // Accepts exactly one "@" with text on both sides, so "a@b" passes and no domain
                // dot is required.
                return Regex.IsMatch(text, @"^[^@]+@[^@]+$");
            }
            return false;
        }

        /// <summary>
        /// Attempts to parse the given string to a decimal value
        /// </summary>
        /// <param name="text">The string to parse</param>
        /// <param name="value">And out parameter that returns an decimal</param>
        /// <returns>True if the parsing succeeded</returns>
        public static bool TryParse(this string text, out decimal value)
        {
            value = 0;
            var convertedString = "";
            // Every non-digit character is dropped and each '.' is removed, so "12.50" parses as
            // 1250, not 12.5. A null text throws from the segmenter.
            foreach(var number in new StringSegmenter(text, '.'))
            {
                convertedString += number.Value;
            }
            return decimal.TryParse(convertedString, out value);
        }
    }
}
