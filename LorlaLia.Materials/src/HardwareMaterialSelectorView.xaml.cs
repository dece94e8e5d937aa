/*
 * Code-behind for the selector window; the constructor only loads the XAML, which defines a window
 * holding one materials list box.
 */
using System.Windows.Controls;
using LorlaLia.Materials.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Interaction logic for HardwareMaterialSelectorView.xaml
    /// </summary>
    public partial class HardwareMaterialSelectorView : WindowBase
    {
        public HardwareMaterialSelectorView()
        {
            InitializeComponent();
        }
    }
}
