/*
 * Code-behind for a WindowBase-derived window; its constructor only builds the XAML-defined layout
 * through InitializeComponent.
 */
namespace LorlaLia.Forms.Views {
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for LanguageSelectorView.xaml
    /// </summary>
    public partial class LanguageSelectorView : WindowBase {
        public LanguageSelectorView() {
            InitializeComponent();
        }
    }
}
