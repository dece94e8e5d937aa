/*
 * Code-behind for the ThemePreview user control; its constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Controls.Theme
{
    /// <summary>
    /// Interaction logic for ThemePreview.xaml
    /// </summary>
    public partial class ThemePreview : UserControl
    {
        public ThemePreview()
        {
            InitializeComponent();
        }
    }
}
