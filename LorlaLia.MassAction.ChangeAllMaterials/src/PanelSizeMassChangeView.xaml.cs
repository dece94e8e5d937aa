/*
 * Code-behind for the panel-size dialog window; it only loads its markup.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public partial class PanelSizeMassChangeView : WindowBase
    {
        public PanelSizeMassChangeView()
        {
            InitializeComponent();
        }
    }
}
