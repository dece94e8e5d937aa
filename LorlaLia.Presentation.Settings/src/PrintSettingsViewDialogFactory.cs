/*
 * Shows the print settings dialog: the label size and paddings the label reports print with. Each
 * Create builds a new view model from ISettingsLabel and binds it to a new PrintSettingsView; the
 * view model writes the values back when the user selects.
 */
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class PrintSettingsViewDialogFactory : IPrintSettingsViewDialogFactory
    {
        private readonly ISettingsLabel _settingsLabel;

        public PrintSettingsViewDialogFactory(ISettingsLabel settingsLabel)
        {
            _settingsLabel = settingsLabel;
        }

        public void Create()
        {
            var viewModel = new PrintSettingsViewModel(_settingsLabel);
            var view = new PrintSettingsView { DataContext = viewModel };
            view.ShowDialogModal();
        }
    }
}
