/*
 * Code-behind for the main window, which loads its XAML-defined content when constructed.
 */
using LorlaLia.InfraStructure.Xaml.Implementations;
using Application = System.Windows.Application;

namespace LorlaLia
{
    public partial class MainView : WindowBase
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
