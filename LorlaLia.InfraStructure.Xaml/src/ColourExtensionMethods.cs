/*
 * Converts between colours and the text they are stored as in the settings ("#AARRGGBB", as
 * Color.ToString gives it).
 */
using System;
using System.Windows.Media;

namespace LorlaLia.InfraStructure.Xaml
{
    public static class ColourExtensionMethods
    {
        public static Color ColourFromHex(this string hex)
        {
            return hex.ColourFromHex(Colors.Black);
        }

        /// <summary>
        /// Returns defaultColour when the text is empty or names no colour.
        /// </summary>
        public static Color ColourFromHex(this string hex, Color defaultColour)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return defaultColour;
            }

            try
            {
                return (Color)ColorConverter.ConvertFromString(hex);
            }
            catch (FormatException)
            {
                return defaultColour;
            }
        }

        public static string HexFromColour(this Color colour)
        {
            return colour.ToString();
        }
    }
}
