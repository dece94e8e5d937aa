/*
 * Shows the currency dialog. ShowDialog builds a new view model from the localization and currency
 * settings, shows it in a new CurrencySelectorView and returns the view model, whose DialogResult
 * tells the caller whether the user selected.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class CurrencySelectorViewModelDialogFactory
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ISettingsCurrency _settingsCurrency;

        public CurrencySelectorViewModelDialogFactory(ISettingsLocalization settingsLocalization, ISettingsCurrency settingsCurrency)
        {
            _settingsLocalization = settingsLocalization;
            _settingsCurrency = settingsCurrency;
        }

        public CurrencySelectorViewModel ShowDialog()
        {
            var viewModel = new CurrencySelectorViewModel(_settingsLocalization, _settingsCurrency);
            var view = new CurrencySelectorView { DataContext = viewModel };
            view.ShowDialogModal();
            return viewModel;
        }
    }
}
