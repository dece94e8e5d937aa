/*
 * Code-behind for the register window, derived from WindowBase; construction only loads the XAML
 * markup.
 */
namespace LorlaLia.Forms.Views {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RegisterView.xaml
    /// </summary>
    public partial class RegisterView : WindowBase {
        public RegisterView() {
            InitializeComponent();
        } // END CONSTRUCTOR

    }
}
