/*
 * Builds and shows the modal trim settings dialog. It keeps the services passed to its constructor
 * and gives them to a new view model each time ShowDialog runs, so every opening starts from the
 * values stored in the optimizer settings, not from an earlier dialog. Saving and raising the
 * change notice happen inside the view model, not here.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsTrimSelectorFactory
    {

        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly IPromptDialog _promptDialog;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;



        /// <summary>
        /// Only stores its arguments. Their order differs from the view model constructor's, so
        /// ShowDialog reorders them when it passes them on.
        /// </summary>
        public OptimizationSettingsTrimSelectorFactory(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, IPromptDialog promptDialog, ILorlaLiaEnvironment lorlaLiaEnvironment, IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsOptimizer = settingsOptimizer;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _promptDialog = promptDialog;
        }

        public void ShowDialog()
        {
            var view = new OptimizationSettingsTrimSelectorView();
            var viewModel = new OptimizationSettingsTrimSelectorViewModel(_settingsOptimizer, _optimizationSettingsChangedNotification, _promptDialog, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            // DataContext is set before the window is shown so the XAML bindings resolve against
            // the view model from the first render; the call then blocks until the window closes.
            view.DataContext = viewModel;
            var x = view.ShowDialogModal();
        }
    }
}
