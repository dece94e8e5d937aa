/*
 * Builds and shows the language dialog on demand, holding the services its view model needs and
 * passing them through on each call. Prompt creates a fresh view and view model, binds them
 * through DataContext and shows the view with ShowDialogModal. The dialog's own result is ignored,
 * and the view model is returned so the caller can read SelectedLanguage and the rest of its state
 * after the dialog.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings
{
    public class LanguageSelectorViewModelDialogFactory
    {
        private readonly ILanguageFactory _languageFactory;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILanguageSettingsChangedNotification _languageSettingsChangedNotification;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public LanguageSelectorViewModelDialogFactory(ILanguageFactory languageFactory, ISettingsMiscWrapper settingsMiscWrapper, ILanguageSettingsChangedNotification languageSettingsChangedNotification,
            ISettingsLocalization settingsLocalization, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            _languageFactory = languageFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
            _languageSettingsChangedNotification = languageSettingsChangedNotification;
            _settingsLocalization = settingsLocalization;
        }

        public LanguageSelectorViewModel Prompt()
        {
            var view = new LanguageSelectorView();
            // A new view model per call means the stored language and the first-run flag are read
            // again each time the dialog opens.
            var viewModel = new LanguageSelectorViewModel(_languageFactory, _languageSettingsChangedNotification, _settingsLocalization, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            view.DataContext = viewModel;
            var prompted = view.ShowDialogModal();
            return viewModel;
        }
    }
}
