/*
 * Code-behind for a WPF user control; the constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel.UserControls
{
    /// <summary>
    /// Interaction logic for PanelDimensionLabel.xaml
    /// </summary>
    public partial class PanelDimensionLabel : UserControl
    {
        public PanelDimensionLabel()
        {
            InitializeComponent();
        }
    }
}
