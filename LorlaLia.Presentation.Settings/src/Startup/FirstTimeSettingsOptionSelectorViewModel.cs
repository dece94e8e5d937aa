namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.Dialog;
    using Microsoft.Practices.Prism.Commands;

    public class FirstTimeSettingsOptionSelectorViewModel : DialogViewModelBase
    {
        public FirstTimeSettingsOptionSelectorViewModel()
        {
            SelectCommand = new DelegateCommand<object>(_ => DialogOk());
        }

        public bool IsDetailedSetup { get; set; }

        public DelegateCommand<object> SelectCommand { get; private set; }
    }
}
