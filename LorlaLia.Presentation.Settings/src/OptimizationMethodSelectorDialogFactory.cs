/*
 * Opens the cutting-method settings window on demand. The constructor only stores the six injected
 * services, and each ShowDialog call builds a new view and a new view model from them. Settings
 * storage, the change notification, the image colour adjuster, the environment and the browser
 * service pass straight through to OptimizationMethodSelectorViewModel, and only that view model
 * reads or writes settings. No state survives between calls apart from those shared services, so
 * every opening starts from the stored settings.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Interfaces.Jobs;
    using LorlaLia.Services.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    public class OptimizationMethodSelectorDialogFactory
    {
        private readonly ISettingsMiscWrapper settingsMiscWrapper;
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnviroment;
        private readonly IWebBrowserService _webBrowserService;
        private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
        private readonly BitmapImageSourceColourAdjuster bitmapImageSourceColourAdjuster;

        public OptimizationMethodSelectorDialogFactory(
            ISettingsMiscWrapper settingsMiscWrapper,
            ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            BitmapImageSourceColourAdjuster bitmapImageSourceColourAdjuster,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IWebBrowserService webBrowserService)
        {
            this._webBrowserService = webBrowserService;
            _lorlaLiaEnviroment = lorlaLiaEnvironment;
            this.settingsMiscWrapper = settingsMiscWrapper;
            this.settingsOptimizer = settingsOptimizer;
            this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            this.bitmapImageSourceColourAdjuster = bitmapImageSourceColourAdjuster;
        }

        public void ShowDialog()
        {
            // A WPF window cannot be shown again once it is closed, so every call builds a new
            // one.
            var settingsView = new OptimizationMethodSelectorView();

            var viewModel = new OptimizationMethodSelectorViewModel(
                settingsOptimizer,
                optimizationSettingsChangedNotification,
                bitmapImageSourceColourAdjuster,
                _lorlaLiaEnviroment,
                settingsMiscWrapper,
                _webBrowserService);

            // The view model must be the DataContext before the window is shown, so that its
            // bindings and commands resolve when it opens.
            settingsView.DataContext = viewModel;
            var result = settingsView.ShowDialogModal(); 
        }
    }
}
