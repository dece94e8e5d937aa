/*
 * A Button subclass whose static constructor makes WPF look up its default style by the
 * ButtonSmall type instead of by Button.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Display
{
    public class ButtonSmall : System.Windows.Controls.Button
    {
        static ButtonSmall()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonSmall), new FrameworkPropertyMetadata(typeof(ButtonSmall)));
        }
    }
}
