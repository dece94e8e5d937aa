using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public partial class PanelItemAdvancedView : WindowBase
    {
        public PanelItemAdvancedView()
        {
            InitializeComponent();
        }
    }
}
