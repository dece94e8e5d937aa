/*
 * Code-behind for the material-tags window; its constructor only loads the XAML grid and border.
 */
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Edging
{
    /// <summary>
    /// Interaction logic for EdgingMaterialTagsView.xaml
    /// </summary>
    public partial class EdgingMaterialTagsView : WindowBase
    {
        public EdgingMaterialTagsView()
        {
            InitializeComponent();
        }
    }
}
