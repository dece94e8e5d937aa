/*
 * A Border whose default style is looked up by its own type, so footers can be themed separately.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Display
{
    public class BorderFooter : Border
    {
        static BorderFooter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderFooter), new FrameworkPropertyMetadata(typeof(BorderFooter)));
        }
    }
}
