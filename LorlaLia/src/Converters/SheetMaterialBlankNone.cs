/*
 * Converts a bound sheet material name for display, showing the placeholder selection material's
 * name as blank and passing every other value, null included, through unchanged.
 */
namespace LorlaLia.Converters {
    using System;
    using System.Windows;
    using System.Windows.Data;
    using LorlaLiaDL;
    using LorlaLia.Properties;

    public class SheetMaterialBlankNone : IValueConverter {

        //Convert the nulled out "none" back to blank
        public SheetMaterialBlankNone() { }
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture) {
                if (object.Equals(value, SheetMaterial.PleaseSelectMaterial.Name)) {
                    return "";
                } else {
                    return value;
                }

        }
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture) {
            // Always throws, so this converter only works in bindings that never write a value
            // back to the source.
            throw new Exception(Resources.TheMethodOrOperationIsNotImplemented);
        }

    }
}
