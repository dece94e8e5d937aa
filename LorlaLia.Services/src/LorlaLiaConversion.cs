/*
 * Converts loosely typed values to int, long, double, decimal, bool and string under
 * invariant-culture rules. Numeric methods first replace commas with dots in string input, then
 * call System.Convert. If that throws, the one-argument forms parse the value's invariant text
 * with a lenient TryParse and fall back to zero or false. The overloads that take a default return
 * it on any exception. No state is shared between calls.
 */
using System;
using System.Globalization;

namespace LorlaLia.Services
{
    public static class LorlaLiaConversion
    {
        // System.Convert.ToInt32(123.456) return 123 as Banker's rounding
        public static int ToInt32(this object value)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Reached on cast, format or overflow errors. For example, 5e9 overflows Int32,
                // its text "5000000000" fails TryParse too, and the result stays 0.
                int result;
                int.TryParse(
                    ToString(value),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result);
                return result;
            }
        }

        // System.Convert.ToInt32(123.456) return 123 as Banker's rounding
        public static int ToInt32(object value, int defaultValue)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Any exception, such as an overflow on 5e9, returns defaultValue; null still
                // converts to 0 above and never reaches here.
                return defaultValue;
            }
        }


        /// <summary>
        /// Follows the ToInt32 flow with a wider range, so 5e9 converts directly to 5000000000.
        /// </summary>
        public static long ToInt64(this object value)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                long result;
                long.TryParse(
                    ToString(value),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result);
                return result;
            }
        }

        public static long ToInt64(object value, long defaultValue)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static double ToDouble(this object value)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                double result;
                double.TryParse(
                    ToString(value),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result);
                return result;
            }
        }

        public static double ToDouble(object value, double defaultValue)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Only strings change, so boxed numbers keep their exact value through both the direct and
        /// fallback parse.
        /// </summary>
        private static object ReplaceCommasByDots(object value)
        {
            if (value is string)
                value = value.ToString().Replace(",", ".");
            return value;
        }

        public static bool ToBoolean(this object value)
        {
            try
            {
                // Numbers convert by a non-zero test, so 0 gives false and 2 gives true; strings
                // must read true or false, in any letter case.
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // A string such as "yes" throws above and also fails TryParse here, giving false.
                bool result;
                bool.TryParse(ToString(value), out result);
                return result;
            }
        }

        public static bool ToBoolean(object value, bool defaultValue)
        {
            try
            {
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static string ToString(object value)
        {
            // Formats with invariant rules, so 1.5 becomes "1.5" whatever the machine's culture;
            // the numeric fallbacks parse this same text.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string ToString(object value, string defaultValue)
        {
            try
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static decimal ToDecimal(this object value)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                decimal result;
                decimal.TryParse(
                    ToString(value),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result);
                return result;
            }
        }

        public static decimal ToDecimal(object value, decimal defaultValue)
        {
            value = ReplaceCommasByDots(value);
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
