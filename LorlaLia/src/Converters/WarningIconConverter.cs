/*
 * Value converter that turns the placeholder material name into an empty string and passes any
 * other value through unchanged; ConvertBack always throws, so it suits one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorlaLia.Converters
{
    public class WarningIconConverter : IValueConverter
    {
        public WarningIconConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compares by value, so any string equal to PleaseSelectMaterial.Name matches.
            if (object.Equals(value, LorlaLiaDL.SheetMaterial.PleaseSelectMaterial.Name)) return "";

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new Exception("Not Implemented");
        }
    }
}
