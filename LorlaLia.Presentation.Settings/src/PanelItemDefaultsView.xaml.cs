/*
 * Code-behind that only loads the window's XAML; the data it shows comes from the DataContext its
 * factory assigns.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for PanelItemDefaultsView.xaml
    /// </summary>
    public partial class PanelItemDefaultsView : WindowBase
    {
        public PanelItemDefaultsView()
        {
            InitializeComponent();
        }
    }
}
