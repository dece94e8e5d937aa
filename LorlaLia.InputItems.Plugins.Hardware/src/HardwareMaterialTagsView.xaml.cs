/*
 * Code-behind for the hardware material tag dialog window, which only builds the markup-defined
 * tree on construction.
 */
using System.Windows;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    /// <summary>
    /// Interaction logic for HardwareMaterialTagsView.xaml
    /// </summary>
    public partial class HardwareMaterialTagsView : LorlaLia.InfraStructure.Xaml.WindowBase
    {
        public HardwareMaterialTagsView()
        {
            // Builds the grid and border defined in the markup; named elements are usable only
            // after this call.
            this.InitializeComponent();
        }
    }
}
