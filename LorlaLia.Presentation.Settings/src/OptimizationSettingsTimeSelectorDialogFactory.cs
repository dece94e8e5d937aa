/*
 * Builds and shows the optimization time selection dialog. The constructor only stores the six
 * services it is given. Each ShowDialog call creates a new view and a new view model, sets that
 * view model as the view's DataContext, and shows the view modally, so no dialog state carries
 * over from one call to the next.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsTimeSelectorDialogFactory
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public OptimizationSettingsTimeSelectorDialogFactory(
            ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            IPromptDialog promptDialog,
            ISettingsMiscWrapper settingsMiscWrapper,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsOptimizer = settingsOptimizer;
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
        }

        public void ShowDialog()
        {
            var dialog = new OptimizationSettingsTimeSelectorView();
            // Arguments follow the view model's own order, which differs from this constructor's:
            // the browser service comes before the environment.
            var viewModel = new OptimizationSettingsTimeSelectorViewModel(_settingsOptimizer, _optimizationSettingsChangedNotification, _promptDialog, _settingsMiscWrapper,_webBrowserService,_lorlaLiaEnvironment);
            // DataContext is set before ShowDialogModal so the view's bindings have a source when
            // the window is displayed.
            dialog.DataContext = viewModel;
            dialog.ShowDialogModal();
        }
    }
}
