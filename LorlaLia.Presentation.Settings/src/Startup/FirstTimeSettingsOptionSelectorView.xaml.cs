namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class FirstTimeSettingsOptionSelectorView : WindowBase
    {
        public FirstTimeSettingsOptionSelectorView()
        {
            InitializeComponent();
        }
    }
}
