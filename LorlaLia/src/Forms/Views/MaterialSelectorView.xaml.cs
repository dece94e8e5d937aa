/*
 * Code-behind for the material selector window, which only loads its XAML and inherits culture and
 * validation-error forwarding from WindowBase.
 */
using System.Windows;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for MaterialSelectorView.xaml
    /// </summary>
    public partial class MaterialSelectorView : WindowBase
    {
        #region Constructors
        public MaterialSelectorView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
