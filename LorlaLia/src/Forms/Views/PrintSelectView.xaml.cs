/*
 * Code-behind for the print-selection window. It only builds the layout defined in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    ///     Interaction logic for PrintSelectView.xaml
    /// </summary>
    public partial class PrintSelectView : WindowBase
    {
        public PrintSelectView()
        {
            InitializeComponent();
        }
    }
}
