/*
 * Code-behind for the main window, which loads its XAML-defined content when constructed and hands
 * its mouse wheel to the view model's MouseWheelCommand (Ctrl + wheel zooms the layout).
 */
using Application = System.Windows.Application;

namespace LorlaLia
{
    public partial class MainView : InfraStructure.Xaml.WindowBase
    {
        public MainView()
        {
            InitializeComponent();
            PreviewMouseWheel += (sender, e) => ((MainViewModel)DataContext).MouseWheelCommand.Execute(e);
        }
    }
}
