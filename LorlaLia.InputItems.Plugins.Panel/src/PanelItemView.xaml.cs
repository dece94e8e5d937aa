using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public partial class PanelItemView : WindowBase
    {
        public PanelItemView()
        {
            InitializeComponent();
        }
    }
}
