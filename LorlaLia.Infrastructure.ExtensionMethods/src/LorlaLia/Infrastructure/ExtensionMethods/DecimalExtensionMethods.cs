#region

using System;
using System.Globalization;

#endregion

namespace LorlaLia.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Contains extensions methods regarding decimal numbers.
    /// </summary>
    public static class DecimalExtensionMethods
    {
        /// <summary>
        /// Formats the decimal to a currency string
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted value</returns>
        public static string DecimalToCurrencyString(this decimal value)
        {
            try
            {
                var format = CultureInfo.CurrentCulture;
                // The "0.00" format always gives two decimals and uses the current culture's
                // decimal separator, so 1234.5 becomes "1234.50" with no group separators.
                var val = String.Format("{0:0.00}", value);
                // The symbol is always prefixed with no space, whatever position the culture
                // normally uses.
                return (format.NumberFormat.CurrencySymbol + val);
            }
            catch
            {
                return "";
            }
        }
    }
}
