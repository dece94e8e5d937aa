/*
 * Holds the services a ThemeSelectorViewModel needs, builds a theme selector view with a fresh
 * view model as its data context, and shows it modally. Create returns that view model once the
 * dialog has closed, so the caller can read the choice made; ShowDialog does the same but returns
 * nothing.
 */
namespace LorlaLia.Presentation.Settings
{
    using Themes;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;
    using Services.Interfaces;
    using Infrastructure.Interfaces;

    public class ThemeSelectorViewModelDialogFactory
    {
        private readonly IApplicationThemeFactory _applicationThemeFactory;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IThemeSelector _themeSelector;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public ThemeSelectorViewModelDialogFactory(IApplicationThemeFactory applicationThemeFactory,
                                                   ISettingsLocalization settingsLocalization,
                                                   IThemeSelector themeSelector,
                                                   ISettingsMiscWrapper settingsMiscWrapper,
                                                   ILorlaLiaEnvironment lorlaLiaEnvironment, 
                                                   IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _applicationThemeFactory = applicationThemeFactory;
            _settingsLocalization = settingsLocalization;
            _themeSelector = themeSelector;
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        public ThemeSelectorViewModel Create()
        {
            var selectTheme = new ThemeSelectorView();
            // The view model's constructor takes the browser service before the environment, the
            // reverse of this class's own constructor, so the argument order matters when editing.
            var viewModel = new ThemeSelectorViewModel(_applicationThemeFactory,_settingsLocalization,_themeSelector,_settingsMiscWrapper,_webBrowserService, _lorlaLiaEnvironment);
            selectTheme.DataContext = viewModel;
            // ShowDialogModal blocks until the dialog closes, so the view model returned below
            // already holds the user's selection.
            var result = selectTheme.ShowDialogModal();
            return viewModel;
        }

        public void ShowDialog()
        {
            var selectTheme = new ThemeSelectorView();
            var viewModel = new ThemeSelectorViewModel(_applicationThemeFactory, _settingsLocalization, _themeSelector, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            selectTheme.DataContext = viewModel;
            selectTheme.ShowDialogModal();
        }
    }
}
