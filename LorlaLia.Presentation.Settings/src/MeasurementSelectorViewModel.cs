/*
 * Backs the measurement-units dialog. It loads the units the application exposes, preselects the
 * one that matches the stored MeasurementType, and lets the user confirm, cancel or open the setup
 * tutorials. Confirming runs SelectUnits, which writes the new type into the localization settings
 * and then announces it. It does so only when the choice differs from the unit found at start-up.
 * Cancel changes nothing. Wizard and SaveButtonText follow the first-run flag, so the dialog can
 * serve as a wizard step.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Services.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Presentation.Settings {
    public class MeasurementSelectorViewModel : DialogViewModelBase {

        #region Member Variables
        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        private readonly IMeasurementSettingsChangedNotification _measurementSettingsChangedNotification;
        private readonly ISettingsLocalization _settingsLocalization;

        private readonly IEnumerable<IApplicationMeasurement> _exposedMeasurements;
        /// <summary>
        /// The unit found at start-up; SelectUnits compares it by reference with
        /// SelectedMeasurement to decide whether anything changed.
        /// </summary>
        private readonly IApplicationMeasurement _currentApplicationMeasurement;
        private IApplicationMeasurement _privateApplicationMeasurement;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }
        private string _saveButtonText;
        private bool _wizard;

        public MeasurementSelectorViewModel(IApplicationMeasurmentFactory measurementFactory, IMeasurementSettingsChangedNotification optimizationSettingsChangedNotification, ISettingsLocalization settingsLocalization,
            ISettingsMiscWrapper settingsMiscWrapper, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment) {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            _measurementSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsLocalization = settingsLocalization;

            _exposedMeasurements = measurementFactory.InitializeMeasurements();

            Wizard = settingsMiscWrapper.FirstTimeRun;
            // During the first run the button reads Next, as a wizard step, otherwise Save.
            SaveButtonText = Wizard ? LorlaLia.Languages.Properties.Resources.Next : LorlaLia.Languages.Properties.Resources.Save;

            SelectCommand = new DelegateCommand<object>(Select, x => true);
            ViewSetupWizardTutorials = new DelegateCommand<object>(ViewSetupTutorials, x => true);
            CancelCommand = new DelegateCommand<object>(Cancel, x => true);
            // Both lookups use the same predicate on the same sequence, so they start as the same
            // instance and a dialog confirmed untouched saves nothing; if the stored type matches
            // no entry, both are null.
            SelectedMeasurement = Measurements.FirstOrDefault(c => c.MeasurementType == (settingsLocalization.MeasurementType));
            _currentApplicationMeasurement = Measurements.FirstOrDefault(c => c.MeasurementType == (settingsLocalization.MeasurementType));
        }
        #endregion
        // View Setup Wizard Tutorials Button
        private void ViewSetupTutorials(object x) {
            _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
        }
        #region Commands

        /// <summary>
        /// SelectUnits runs before DialogOk, so the setting is written and announced before the
        /// dialog's confirm step.
        /// </summary>
        private void Select(object x) {
            SelectUnits();
            DialogOk();
        }

        /// <summary>
        /// Unlike the language dialog, cancelling here never writes or announces anything.
        /// </summary>
        private void Cancel(object x) {
            DialogCancel();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Measurements collection that the application exposes
        /// </summary>
        public IEnumerable<IApplicationMeasurement> Measurements {
            get {
                return _exposedMeasurements;
            }
        }

        /// <summary>
        /// Current measurement that the application should use such as inches or CM
        /// </summary>
        public IApplicationMeasurement SelectedMeasurement {
            get {
                return _privateApplicationMeasurement;
            }
            set {
                // Skips the change event when the same instance is assigned again.
                if (_privateApplicationMeasurement == value) return;
                _privateApplicationMeasurement = value;
                OnPropertyChanged("SelectedMeasurement");
            }
        }
        #endregion
        private void SelectUnits() {
            // Example: the stored type matches entry A and the user picks B, so the setting
            // becomes B's type and B is announced; picking A again returns here with no write.
            if (_currentApplicationMeasurement == SelectedMeasurement) return;
            // The setting is written before Notify, so handlers that read the localization
            // settings during the notification already see the new type.
            _settingsLocalization.MeasurementType = SelectedMeasurement.MeasurementType;
            _measurementSettingsChangedNotification.Notify(SelectedMeasurement);
        }

        public bool Wizard {
            get { return _wizard; }
            // Raises the change event on every set, even when the value is unchanged.
            set {
                _wizard = value;
                OnPropertyChanged("Wizard");
            }
        }

        public string SaveButtonText {
            get { return _saveButtonText; }
            set {
                _saveButtonText = value;
                OnPropertyChanged("SaveButtonText");
            }
        }
    }
}
