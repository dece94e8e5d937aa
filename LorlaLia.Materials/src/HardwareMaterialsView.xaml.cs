using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    public partial class HardwareMaterialsView : WindowBase
    {
        public HardwareMaterialsView()
        {
            InitializeComponent();
        }
    }
}
