/*
 * Code-behind for the single-material window; it only loads its markup and leaves behaviour to the
 * bound view model.
 */
namespace LorlaLia.Materials
{
    using System.Windows;
    using System.Windows.Controls;
    using InfraStructure.Xaml;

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
