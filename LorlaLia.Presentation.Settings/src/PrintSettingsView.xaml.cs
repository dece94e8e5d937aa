using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for PrintSettingsView.xaml
    /// </summary>
    public partial class PrintSettingsView : WindowBase
    {
        public PrintSettingsView()
        {
            InitializeComponent();
        }
    }
}
