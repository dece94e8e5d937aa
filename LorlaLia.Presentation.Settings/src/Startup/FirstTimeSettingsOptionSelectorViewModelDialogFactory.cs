namespace LorlaLia.Presentation.Settings.Startup
{
    /// <summary>
    /// Asks on the first start whether the user wants the quick or the detailed setup.
    /// </summary>
    public class FirstTimeSettingsOptionSelectorViewModelDialogFactory
    {
        public FirstTimeSettingsOptionSelectorViewModel ShowDialog()
        {
            var viewModel = new FirstTimeSettingsOptionSelectorViewModel();
            var view = new FirstTimeSettingsOptionSelectorView { DataContext = viewModel };
            view.ShowDialogModal();
            return viewModel;
        }
    }
}
