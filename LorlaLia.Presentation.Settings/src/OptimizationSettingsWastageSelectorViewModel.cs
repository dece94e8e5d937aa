/*
 * Backs the waste-placement dialog with two combo items, linear and grouped at the bottom, and
 * maps the chosen item to WastageType 0 or 1. Select writes that number to the optimizer settings
 * and raises the changed notification, but only when it differs from the stored value. The
 * constructor reads the stored type and selects the matching item. The reset command prompts
 * before putting the choice back to 0, and the tutorial command opens a browser. Cancel closes
 * without writing anything.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Dialog;
using LorlaLia.Services.Interfaces;
using LorlaLia.Classes;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsWastageSelectorViewModel : DialogViewModelBase
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly ObservableCollection<ComboGraphicItem> _optimizationWastages = new ObservableCollection<ComboGraphicItem>();
        private readonly ComboGraphicItem _comboLinearItem = new ComboGraphicItem(Resources.Maximize, "LayoutLinear");
        private readonly ComboGraphicItem _comboGroupItem = new ComboGraphicItem(Resources.GroupAtBottom, "LayoutGroup");
        private ComboGraphicItem _selectedOptimizationWastage;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private int _wastageType;
        private string _saveButtonText;
        private bool _wizard;

        public OptimizationSettingsWastageSelectorViewModel(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, IPromptDialog promptDialog, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            _settingsOptimizer = settingsOptimizer;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _promptDialog = promptDialog;
            SelectCommand = new DelegateCommand<object>(Select, c => true);
            CancelCommand = new DelegateCommand<object>(Cancel, c => true);
            ViewSetupWizardTutorials = new DelegateCommand<object>(ViewSetupWizardToturials, c => true);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettings, c => true);
            // Wizard is true on a first run, and then the confirm button is labelled Next instead
            // of Save.
            Wizard = settingsMiscWrapper.FirstTimeRun;
            SaveButtonText = Wizard ? Resources.Next : Resources.Save;
            OptimizationWastages.Add(_comboLinearItem);
            OptimizationWastages.Add(_comboGroupItem);
            // WastageType is loaded before SelectTypeAccordingWastePlacement because that switch
            // reads it.
            WastageType = _settingsOptimizer.WastagePlacementType;
            SelectTypeAccordingWastePlacement();
        }

        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }
        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }
        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        /// <summary>
        /// Maps WastageType to an item: 0 to linear, 1 to grouped, anything else to linear. Setting
        /// the item feeds back into WastageType. So a stored 5 shows linear and becomes 0, and a
        /// later Select saves 0 because it differs from the stored 5.
        /// </summary>
        private void SelectTypeAccordingWastePlacement()
        {
            switch (WastageType)
            {
                case 0:
                    SelectedOptimizationWastage = _comboLinearItem;
                    break;
                case 1:
                    SelectedOptimizationWastage = _comboGroupItem;
                    break;
                default:
                    SelectedOptimizationWastage = _comboLinearItem;
                    break;
            }
        }

        private void ViewSetupWizardToturials(object s)
        {
            _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
        }

        /// <summary>
        /// ResetWastageTypeToDefault is handed to the yes/no prompt as its callback. The reset
        /// changes only the dialog's choice, and nothing reaches the settings until Select.
        /// </summary>
        private void ResetOptimizationSettings(object obj)
        {
            _promptDialog.PromptYesNo(Languages.Properties.Resources.AreYouSureYouWantToRestoreDefaultValues, "", ResetWastageTypeToDefault);
        }

        private void ResetWastageTypeToDefault()
        {
            WastageType = 0;
            SelectTypeAccordingWastePlacement();
        }

        /// <summary>
        /// Reads the setting itself, not a copy taken at opening. With a stored 0, choosing grouped
        /// and then linear again counts as unchanged, so nothing is saved or announced.
        /// </summary>
        private bool IsWastageChanged()
        {
            if (_settingsOptimizer.WastagePlacementType != WastageType) return true;
            return false;
        }

        /// <summary>
        /// Saving and notifying happen only on a real change, so listeners are not told about a
        /// confirmed but unchanged choice. The dialog closes with OK either way.
        /// </summary>
        private void Select(object s)
        {
            if (IsWastageChanged())
            {
                Save();
                _optimizationSettingsChangedNotification.Notify();
            }
            DialogOk();
        }

        private void Save()
        {
            _settingsOptimizer.WastagePlacementType = WastageType;
        }

        private void Cancel(object s)
        {
            DialogCancel();
        }

        public ObservableCollection<ComboGraphicItem> OptimizationWastages { get { return _optimizationWastages; } }

        public ComboGraphicItem SelectedOptimizationWastage
        {
            get
            {
                return _selectedOptimizationWastage;
            }

            set
            {
                // Returning early on the same item avoids a repeated change event.
                if (_selectedOptimizationWastage == value)
                {
                    return;
                }
                _selectedOptimizationWastage = value;

                // A value that is neither item, such as null, leaves WastageType as it was, but it
                // is still stored and announced.
                if (_selectedOptimizationWastage == _comboLinearItem)
                {
                    WastageType = 0;
                }
                else if (_selectedOptimizationWastage == _comboGroupItem)
                {
                    WastageType = 1;
                }
                OnPropertyChanged(nameof(SelectedOptimizationWastage));
            }
        }

        public int WastageType
        {
            get { return _wastageType; }
            // The setter is private, so the type changes only through the item selection or the
            // reset.
            private set
            {
                if (value == _wastageType) return;
                _wastageType = value;
                OnPropertyChanged(nameof(WastageType));
            }
        }

        public bool Wizard
        {
            get { return _wizard; }
            set
            {
                _wizard = value; OnPropertyChanged(nameof(Wizard));
            }
        }

        public string SaveButtonText
        {
            set
            {
                _saveButtonText = value; OnPropertyChanged(nameof(SaveButtonText));
            }
            get
            {
                return _saveButtonText;
            }
        }
    }
}
