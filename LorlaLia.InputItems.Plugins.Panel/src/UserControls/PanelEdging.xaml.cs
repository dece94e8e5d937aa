/*
 * WPF user control code-behind whose constructor just loads the XAML markup via
 * InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel.UserControls
{
    /// <summary>
    /// Interaction logic for PanelEdging.xaml
    /// </summary>
    public partial class PanelEdging : UserControl
    {
        public PanelEdging()
        {
            InitializeComponent();
        }
    }
}
