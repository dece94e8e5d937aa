/*
 * WPF user control whose code-behind only calls InitializeComponent, so its layout comes entirely
 * from the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel.UserControls
{
    /// <summary>
    /// Interaction logic for PanelPreview.xaml
    /// </summary>
    public partial class PanelPreview : UserControl
    {
        public PanelPreview()
        {
            InitializeComponent();
        }
    }
}
