using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials.Export
{
    public partial class ExportMaterialsSourceView : WindowBase
    {
        public ExportMaterialsSourceView()
        {
            InitializeComponent();
        }
    }
}
