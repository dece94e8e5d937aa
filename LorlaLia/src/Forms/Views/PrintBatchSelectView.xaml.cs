/*
 * Code-behind for a WindowBase-derived window; its constructor only builds the XAML-defined layout
 * through InitializeComponent.
 */
namespace LorlaLia.Forms.Views {
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for PrintBatchSelectView.xaml
    /// </summary>
    public partial class PrintBatchSelectView : WindowBase {
        public PrintBatchSelectView() {
            InitializeComponent();
        }
    }
}
