/*
 * Code-behind for the import source picker window; it only loads its XAML layout.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.InputItems.Import
{
    public partial class ImportInputItemsSourceView : WindowBase
    {
        public ImportInputItemsSourceView()
        {
            InitializeComponent();
        }
    }
}
