/*
 * A Button that looks up its default style under the ListBoxButton type rather than using Button's
 * own theme style.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Display
{
    public class ListBoxButton : Button
    {
        static ListBoxButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ListBoxButton),
                                                     new FrameworkPropertyMetadata(typeof (ListBoxButton)));
        }
    }
}
