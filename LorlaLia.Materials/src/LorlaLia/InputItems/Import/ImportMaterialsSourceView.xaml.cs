/*
 * Code-behind for a WindowBase window whose constructor only loads its XAML-declared content.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Import
{
    public partial class ImportMaterialsSourceView : WindowBase
    {
        public ImportMaterialsSourceView()
        {
            InitializeComponent();
        }
    }
}
