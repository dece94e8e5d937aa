/*
 * Code-behind for the material-tag dialog window; it only loads the XAML markup.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Panel
{

    public partial class PanelMaterialTagsView : WindowBase
    {
        public PanelMaterialTagsView()
        {
            InitializeComponent();
        }
    }
}
