/*
 * Display converter that blanks out the name of the built-in "none" edging material and passes
 * every other value through unchanged. It works one way only.
 */
#region

using System;
using System.Windows.Data;
using System.Windows.Markup;
using LorlaLiaDL;

#endregion

namespace LorlaLia.Converters
{
    public class EdgingMaterialBlankNone : IValueConverter
    {
        public EdgingMaterialBlankNone()
        {
        }
        /// <param name="value">
        ///   Value.
        /// </param>
        /// <param name="targetType">
        ///   Target type.
        /// </param>
        /// <param name="parameter">
        ///   Parameter.
        /// </param>
        /// <param name="culture">
        ///   Culture.
        /// </param>
        ///
        /// <returns>
        ///   The object.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var testValue = value;
            // Static Object.Equals compares the bound value with the name of
            // EdgingMaterial.NoneMaterial. A value equal to that name shows as an empty string,
            // while any other name, or any non-string value, is returned as it came.
            if (Equals(testValue, EdgingMaterial.NoneMaterial.Name))
            {
                return string.Empty;
            }

            return value;
        }

        /// <param name="value">
        ///   Value.
        /// </param>
        /// <param name="targetType">
        ///   Target type.
        /// </param>
        /// <param name="parameter">
        ///   Parameter.
        /// </param>
        /// <param name="culture">
        ///   Culture.
        /// </param>
        ///
        /// <returns>
        ///   The object.
        /// </returns>
        ///
        /// <exception cref="Exception">
        ///   An exception of type 'Exception' is
        ///   thrown.
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any attempt to convert back throws, so a binding that uses this converter must stay
            // one-way, or any edit in the target will fail.
            throw new Exception("Conversion back is not supported.");
        }
    }
}
