/*
 * Turns an edging material into a Visibility for WPF bindings: the none material collapses the
 * element and anything else shows it; conversion works one way only.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace LorlaLia.Converters
{
    public class EdgingMaterialHiddenkNone : IValueConverter
    {
        #region IValueConverter Members

        public EdgingMaterialHiddenkNone()
        { 
        }
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The comparison is made on object, so only the very same instance as NoneMaterial
            // matches; null and any other value return Visible.
            if (value == LorlaLiaDL.EdgingMaterial.NoneMaterial)
                return Visibility.Collapsed;

            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("Converting back is not supported.");
        }

        #endregion
    }
}
