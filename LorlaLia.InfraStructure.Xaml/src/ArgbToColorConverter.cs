using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace LorlaLia.InfraStructure.Xaml
{
    /// <summary>
    /// Joins four texts, alpha, red, green and blue from 0 to 255 in that order, into a
    /// <see cref="Color"/>, and splits a colour back into those four texts.
    /// </summary>
    public class ArgbToColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var channels = new byte[4];
            for (var i = 0; i < channels.Length; i++)
            {
                if (values == null || values.Length <= i || !byte.TryParse(System.Convert.ToString(values[i]), out channels[i]))
                    return DependencyProperty.UnsetValue;
            }

            return Color.FromArgb(channels[0], channels[1], channels[2], channels[3]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var color = (Color)value;
            return new object[] { color.A.ToString(), color.R.ToString(), color.G.ToString(), color.B.ToString() };
        }
    }
}
