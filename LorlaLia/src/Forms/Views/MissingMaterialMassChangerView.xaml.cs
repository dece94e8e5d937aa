/*
 * Code-behind for the bulk missing-material change window; the constructor only loads the
 * XAML-defined content, and the rest comes from WindowBase.
 */
using System.Windows.Controls;

using LorlaLia.Forms.ViewModels;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for MissingMaterialMassChanger.xaml
    /// </summary>
    public partial class MissingMaterialMassChangerView : WindowBase
    {

        public MissingMaterialMassChangerView()
        {
            this.InitializeComponent();

		}
        
    }
}
