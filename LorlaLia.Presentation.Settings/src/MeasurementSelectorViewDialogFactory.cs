/*
 * Creates and shows the measurement-units dialog, keeping the services its view model needs.
 * Prompt builds a fresh view and view model, binds them through DataContext, shows the view with
 * ShowDialogModal and returns the view model, discarding the dialog result. ShowDialog runs the
 * same path and drops the view model as well. It suits callers that only want the effects of
 * Select: the saved setting and the change notification.
 */
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class MeasurementSelectorViewDialogFactory {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly IApplicationMeasurmentFactory _applicationMeasurmentFactory;
        private readonly IMeasurementSettingsChangedNotification _measurementSettingsChangedNotification;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IWebBrowserService _webBrowserService;

        public MeasurementSelectorViewDialogFactory(ISettingsMiscWrapper settingsMiscWrapper, IApplicationMeasurmentFactory applicationMeasurmentFactory, IMeasurementSettingsChangedNotification measurementSettingsChangedNotification, ISettingsLocalization settingsLocalization,
            ILorlaLiaEnvironment lorlaLiaEnvironment, IWebBrowserService webBrowserService) {
            _webBrowserService = webBrowserService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsMiscWrapper = settingsMiscWrapper;
            _applicationMeasurmentFactory = applicationMeasurmentFactory;
            _measurementSettingsChangedNotification = measurementSettingsChangedNotification;
            _settingsLocalization = settingsLocalization;
        }

        public void ShowDialog()
        {
            var viewModel = Prompt();
        }

        public MeasurementSelectorViewModel Prompt() {
            var view = new MeasurementSelectorView();
            // The view model takes its arguments in a different order from this class's
            // constructor (measurement factory first, settings wrapper fourth), so keep them
            // matched by type when either signature changes.
            var viewModel = new MeasurementSelectorViewModel(_applicationMeasurmentFactory,
                _measurementSettingsChangedNotification, _settingsLocalization, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            view.DataContext = viewModel;
            var prompted = view.ShowDialogModal();
            return viewModel;
        }
    }
}
