/*
 * Turns a bound number into a Rect one unit wide and twice that number tall, for one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace LorlaLia.Classes
{
    public class ColumnViewportConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double height = System.Convert.ToDouble(value);
            // For example, 40 gives Rect(0, 0, 1, 80); a null value converts to 0, giving zero
            // height.
            return new Rect(0, 0, 1, height * 2);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Writing back through the binding always throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
