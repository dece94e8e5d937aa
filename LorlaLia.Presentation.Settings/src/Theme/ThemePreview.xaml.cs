/*
 * Code-behind for the preview control that the theme selector fills with a theme's resource
 * dictionary.
 */
namespace LorlaLia.Presentation.Settings.Theme
{
    using System.Windows.Controls;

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
