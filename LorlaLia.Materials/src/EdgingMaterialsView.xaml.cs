using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    public partial class EdgingMaterialsView : WindowBase
    {
        public EdgingMaterialsView()
        {
            InitializeComponent();
        }
    }
}
