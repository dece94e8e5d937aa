/*
 * Opens the layout-grouping dialog the same way the waste-placement factory does. The constructor
 * only stores the injected services. Each ShowDialog call builds a new view and view model, binds
 * the model as DataContext and shows the window modally.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsLayoutGroupingSelectorFactory
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public OptimizationSettingsLayoutGroupingSelectorFactory(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, IPromptDialog promptDialog, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            _promptDialog = promptDialog;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsOptimizer = settingsOptimizer;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
        }

        /// <summary>
        /// A new view and view model are made on every call, so no state carries over from an
        /// earlier opening through this factory.
        /// </summary>
        public void ShowDialog()
        {
            var view = new OptimizationSettingsLayoutGroupingSelectorView();
            // The view model takes the services in a different order than this constructor
            // receives them. The arguments here must follow its parameter list, not the field
            // order.
            var viewModel = new OptimizationSettingsLayoutGroupingSelectorViewModel(_settingsOptimizer, _optimizationSettingsChangedNotification, _promptDialog, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            view.DataContext = viewModel;
            var result = view.ShowDialogModal();
        }
    }
}
