/*
 * Opens the waste-placement dialog. The constructor only stores the injected services. Each
 * ShowDialog call builds a fresh view and view model from them, binds the model as the window's
 * DataContext and shows the window modally. Every opening therefore starts from the value then
 * held in the optimizer settings, not from an earlier dialog's state.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsWastageSelectorFactory
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly IPromptDialog _promptDialog;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public OptimizationSettingsWastageSelectorFactory(ISettingsMiscWrapper settingsMiscWrapper, IPromptDialog promptDialog, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, ISettingsOptimizer settingsOptimizer, ILorlaLiaEnvironment lorlaLiaEnvironment, IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsMiscWrapper = settingsMiscWrapper;
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizer = settingsOptimizer;
        }

        /// <summary>
        /// No view or view model is reused between calls. The DataContext is set before the window
        /// is shown, so its bindings find the items and commands from the start.
        /// </summary>
        public void ShowDialog()
        {
            var view = new OptimizationSettingsWastageSelectorView();
            var viewModel = new OptimizationSettingsWastageSelectorViewModel(_settingsMiscWrapper, _settingsOptimizer, _optimizationSettingsChangedNotification, _promptDialog, _webBrowserService, _lorlaLiaEnvironment);
            view.DataContext = viewModel;
            view.ShowDialogModal();
        }
    }
}
