/*
 * Declares an attached property, ErrorProvider, that stores an AdornerErrorProvider on any element
 * and defaults to null; GetErrorProvider and SetErrorProvider are the accessors XAML uses for it.
 */
using System.Windows;
using System.Windows.Controls;


namespace LorlaLia.Controls.Input
{
    class ErrorService
    {
        public static readonly DependencyProperty ErrorProviderProperty =
        DependencyProperty.RegisterAttached(
        "ErrorProvider", typeof(AdornerErrorProvider),
        typeof(ErrorService), new UIPropertyMetadata(null));

        public static AdornerErrorProvider GetErrorProvider(DependencyObject obj)
        {
            return (AdornerErrorProvider)obj.GetValue(ErrorProviderProperty);
        }

        public static void SetErrorProvider(DependencyObject obj, AdornerErrorProvider value)
        {
            obj.SetValue(ErrorProviderProperty, value);
        }
    }
}
