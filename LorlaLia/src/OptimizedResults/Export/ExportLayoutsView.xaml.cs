using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults.Export
{
    public partial class ExportLayoutsView : WindowBase
    {
        public ExportLayoutsView()
        {
            InitializeComponent();
        }
    }
}
