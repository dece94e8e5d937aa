/*
 * Lets the user edit the saw blade thickness as a dialog view model. The constructor copies the
 * optimizer's current BladeWidth into both the bindable property and a readonly baseline, and the
 * commands bound from the view act on that working copy. Reset asks for Yes/No confirmation and
 * zeroes only the working value. Select compares the working value with the baseline and, only
 * when they differ, writes it back to ISettingsOptimizer and calls Notify before closing with
 * DialogOk. Cancel closes without touching the optimizer, and on a first run the save button reads
 * Next.
 */
using System;
using System.Windows;
using LorlaLia.Dialog;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Measurements.Numbers;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    using Languages = LorlaLia.Languages.Properties.Resources;

    public class OptimizationSettingsBladeThicknessSelectorViewModel : DialogViewModelBase
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private DelegateCommand<object> _viewSetupWizardTutorialsCommand;
        /// <summary>
        /// Baseline read once at construction; Select compares the edited value against it to
        /// decide whether anything is saved and announced.
        /// </summary>
        private readonly Double _bladeWidth;
        private string _saveButtonText;
        private bool _wizard;
        private DelegateCommand<object> _resetOptimizationSettingsCommand;
        private DelegateCommand<object> _selectCommand;
        private DelegateCommand<object> _cancelCommand;
        /// <summary>
        /// Working copy bound to the view; it changes as the user edits or resets, while the
        /// optimizer keeps its old value until Select.
        /// </summary>
        private Double _bladeWidthField;
        private const string SawKerfImagePath = "/LorlaLia;component/Resources/SawKerf.png";

        public OptimizationSettingsBladeThicknessSelectorViewModel(
            ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsMiscWrapper settingsMiscWrapper,
            IWebBrowserService webBrowserService,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;

            _settingsOptimizer = settingsOptimizer;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;

            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettingsCommandExecuted, (_) => true);

            // FirstTimeRun decides wizard mode, and the button label is picked from it only here,
            // so setting Wizard later does not relabel the button.
            Wizard = settingsMiscWrapper.FirstTimeRun;
            SaveButtonText = Wizard ? Languages.Next : Languages.Save;

            SelectCommand = new DelegateCommand<object>(SelectCommandExecuted, (_) => true);
            CancelCommand = new DelegateCommand<object>(CancelCommandExecuted, (_) => true);

            ViewSetupWizardTutorials = new DelegateCommand<object>(ViewSetupWizardTutorialsExecuted, (_) => true);

            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettingsCommandExecuted, (_) => true);

            BladeWidth = settingsOptimizer.BladeWidth;
            _bladeWidth = settingsOptimizer.BladeWidth;
        }

        public DelegateCommand<object> ViewSetupWizardTutorials
        {
            get => _viewSetupWizardTutorialsCommand;
            private set => _viewSetupWizardTutorialsCommand = value;
        }

        public DelegateCommand<object> ResetOptimizationSettingsCommand
        {
            get => _resetOptimizationSettingsCommand;
            private set => _resetOptimizationSettingsCommand = value;
        }

        public DelegateCommand<object> SelectCommand
        {
            get => _selectCommand;
            private set => _selectCommand = value;
        }

        public DelegateCommand<object> CancelCommand
        {
            get => _cancelCommand;
            private set => _cancelCommand = value;
        }

        private void ViewSetupWizardTutorialsExecuted(object _)
        {
            _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
        }

        private void ResetOptimizationSettingsCommandExecuted(object param)
        {
            // The caption is empty; only a Yes answer changes anything, and any other result
            // leaves the value as it is.
            var result = MessageBox.Show(Languages.AreYouSureYouWantToRestoreDefaultValues, "",
                                         MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // Only the working value becomes zero; the optimizer is not written until Select
                // runs, and Cancel discards it.
                BladeWidth = 0;
            }
        }

        private void SelectCommandExecuted(object _)
        {
            // Example: opened with 3.2 and edited to 4, the optimizer receives 4 and Notify fires;
            // left at 3.2, the dialog just closes with nothing written or announced.
            if (BladeWidth != _bladeWidth)
            {
                    _settingsOptimizer.BladeWidth = BladeWidth;
                // Notify runs after the write, so listeners that read the optimizer see the new
                // width.
                _optimizationSettingsChangedNotification.Notify();
            }
            DialogOk();
        }

        private void CancelCommandExecuted(object _)
        {
            // Closes without writing to the optimizer, so any edit or reset made in this dialog is
            // dropped.
            DialogCancel();
        }

        /// <summary>
        /// Exposes the constant pack path of the kerf illustration for the view to bind an image
        /// to.
        /// </summary>
        public string SawKerfImage
        {
            get
            {
                return SawKerfImagePath;
            }
        }

        public Double BladeWidth
        {
            get
            {
                return _bladeWidthField;
            }
            set
            {
                // Returns without storing or raising PropertyChanged when IsAboutZero holds for
                // the difference, so entering the same number again does not notify bindings.
                if (DoubleExtensionMethods.IsAboutZero(value - _bladeWidthField))
                    return;

                _bladeWidthField = value;
                OnPropertyChanged("BladeWidth");
            }
        }

        public bool Wizard
        {
            get
            {
                return _wizard;
            }
            set
            {
                _wizard = value;
                OnPropertyChanged("Wizard");
            }
        }

        public string SaveButtonText
        {
            set
            {
                _saveButtonText = value;
                OnPropertyChanged("SaveButtonText");
            }

            get
            {
                return _saveButtonText;
            }
        }
    }
}
