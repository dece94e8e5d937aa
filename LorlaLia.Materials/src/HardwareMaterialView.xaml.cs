using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Materials
{
    public partial class HardwareMaterialView : WindowBase
    {
        public HardwareMaterialView()
        {
            InitializeComponent();
        }
    }
}
