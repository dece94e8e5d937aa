/*
 * Code-behind for the sheet material window; it only loads the window's XAML layout at
 * construction.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Interaction logic for SheetMaterialView.xaml
    /// </summary>
    public partial class SheetMaterialView : WindowBase
    {
        public SheetMaterialView()
        {
            InitializeComponent();
        }
    }
}
