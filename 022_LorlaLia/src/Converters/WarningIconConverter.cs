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
            // Both operands are typed object, so this is a reference comparison that matches only
            // when value is the very string instance held by PleaseSelectMaterial.Name.
            if (value == (object)LorlaLiaDL.SheetMaterial.PleaseSelectMaterial.Name) return "";

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new Exception("Not Implemented");
        }
    }
}
