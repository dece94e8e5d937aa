/*
 * Code-behind for the missing-material replacement window, whose DataContext is set by
 * MissingMaterialChangerDialogFactory.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.MassChanges
{
    /// <summary>
    /// Interaction logic for MissingMaterialMassChangerView.xaml
    /// </summary>
    public partial class MissingMaterialMassChangerView : WindowBase
    {
        public MissingMaterialMassChangerView()
        {
            InitializeComponent();
        }
    }
}
