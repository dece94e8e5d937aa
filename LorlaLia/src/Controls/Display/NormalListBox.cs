/*
 * A ListBox that takes its default look from a theme style keyed to NormalListBox.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Display
{
    public class NormalListBox : ListBox
    {
        static NormalListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NormalListBox), new FrameworkPropertyMetadata(typeof(NormalListBox)));
        }
    }
}
