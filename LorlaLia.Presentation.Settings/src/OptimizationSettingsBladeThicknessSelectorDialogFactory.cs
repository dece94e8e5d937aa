/*
 * Opens the blade-thickness settings window. The constructor stores five injected services, and
 * each ShowDialog call builds a new OptimizationSettingsBladeThicknessSelectorView and its view
 * model from them, sets the view model as DataContext and shows the window through
 * ShowDialogModal. Nothing is kept between calls apart from the shared services, so each opening
 * reads the current settings afresh.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Interfaces.Jobs;
    using LorlaLia.Services.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    public class OptimizationSettingsBladeThicknessSelectorDialogFactory
    {
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
        private readonly ISettingsMiscWrapper settingsMiscWrapper;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnviroment;
        private readonly IWebBrowserService _webBrowserService;

        public OptimizationSettingsBladeThicknessSelectorDialogFactory(
            ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsMiscWrapper settingsMiscWrapper,
            ILorlaLiaEnvironment lorlaLiaEnvironment, 
            IWebBrowserService webBrowserService)
        {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnviroment = lorlaLiaEnvironment;
            this.settingsOptimizer = settingsOptimizer;
            this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            this.settingsMiscWrapper = settingsMiscWrapper;
        }

        public void ShowDialog()
        {
            var settingsView = new OptimizationSettingsBladeThicknessSelectorView();

            // The view model takes the browser service before the environment, the reverse of this
            // constructor's order, so the arguments must stay in this order.
            var viewModel = new OptimizationSettingsBladeThicknessSelectorViewModel(
            this.settingsOptimizer,
            this.optimizationSettingsChangedNotification,
            this.settingsMiscWrapper,
            _webBrowserService,
            _lorlaLiaEnviroment);

            settingsView.DataContext = viewModel;
            var result = settingsView.ShowDialogModal(); 
        }
    }
}
