/*
 * Code-behind for the window that lists bulk-change actions; its constructor only loads the
 * XAML-defined content.
 */
using System.Windows.Markup;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public partial class MassChangesSelectionView : WindowBase, IComponentConnector
    {
        public MassChangesSelectionView()
        {
            InitializeComponent();
        }
    }
}
