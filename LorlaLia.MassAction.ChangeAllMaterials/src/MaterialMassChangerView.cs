/*
 * Code-behind for the mass material change window, which only loads its XAML through
 * InitializeComponent.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    /// <summary>
    /// Interaction logic for MaterialMassChangerView.xaml
    /// </summary>
    public partial class MaterialMassChangerView : WindowBase
    {
        public MaterialMassChangerView()
        {
            InitializeComponent();
        }
    }
}
