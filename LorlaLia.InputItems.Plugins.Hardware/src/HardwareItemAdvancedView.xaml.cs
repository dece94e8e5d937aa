/*
 * Code-behind for a window whose markup is one grid wrapping an empty border; it only loads that
 * markup.
 */
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    /// <summary>
    /// Interaction logic for HardwareItemAdvancedView.xaml
    /// </summary>
    public partial class HardwareItemAdvancedView : LorlaLia.InfraStructure.Xaml.WindowBase
    {
        public HardwareItemAdvancedView()
        {
            // The named fields RootGrid and ContentBorder stay null until this call loads the
            // markup.
            this.InitializeComponent();
        }
    }
}
