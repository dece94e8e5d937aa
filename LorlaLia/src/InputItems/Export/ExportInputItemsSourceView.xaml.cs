/*
 * Code-behind for the export source picker window; it only loads its XAML layout.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.InputItems.Export
{
    public partial class ExportInputItemsSourceView : WindowBase
    {
        public ExportInputItemsSourceView()
        {
            InitializeComponent();
        }
    }
}
