/*
 * Binding converters: one shows an edging material's name for a UID, the other shifts an integer
 * by an offset passed as the converter parameter.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Optimize;
using LorlaLiaDL;

namespace LorlaLia.Converters
{
    public class UIDToEdgingMaterialName : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
           // A null UID returns Binding.DoNothing, which leaves the target's current value in
           // place; any other value is turned into a string for the lookup.
           if (value==null)
               {
                return Binding.DoNothing;
               }

             return EdgingMaterials.Current.GetMaterialNameByUID(value.ToString());

        }
       
        public object ConvertBack(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture)
        {
            // One-way only; converting back throws.
            throw new NotSupportedException();
        }


        #endregion
    }

    public class NumberAddNumber : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is the offset, so a value of 3 with parameter "1" shows 4, and
            // ConvertBack turns 4 back into 3; Convert.ToInt32 maps null to 0.
            return System.Convert.ToInt32(value) + System.Convert.ToInt32(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value) - System.Convert.ToInt32(parameter);
        }

        #endregion
    }

  
}
