/*
 * Code-behind for the main window, which loads its XAML-defined content when constructed.
 */
using Application = System.Windows.Application;

namespace LorlaLia
{
    public partial class MainView : InfraStructure.Xaml.WindowBase
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
