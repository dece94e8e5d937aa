/*
 * Lets the user choose one of four optimization quality levels, restore the default level, or open
 * the setup tutorials in a browser. The constructor fills the combo list, picks the save-button
 * caption from the first-run flag, and loads the stored level through GetSettings. Two properties
 * stay in step: SelectedOptimizationLevel holds the chosen combo item, and its setter maps that
 * item to OptimizationLevel. SelectCommand writes the level back to ISettingsOptimizer and raises
 * the change notification only when it differs from the stored one.
 */
using System.Collections.ObjectModel;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Classes;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Commands;
using Levels = LorlaLia.Settings.Interfaces.OptimizationLevels;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsTimeSelectorViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Source and destination of the level: read in GetSettings and IsSettingsChanged, and
        /// written only in SaveSetting.
        /// </summary>
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly IPromptDialog _promptDialog;
        private readonly IWebBrowserService _browserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        private string _saveButtonText;
        private bool _wizard;
        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }
        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public OptimizationSettingsTimeSelectorViewModel(
            ISettingsOptimizer settingsOptimizer
        , IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification
        , IPromptDialog promptDialog
        , ISettingsMiscWrapper settingsMiscWrapper
        , IWebBrowserService webBrowserService
        , ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _browserService = webBrowserService;
            _settingsOptimizer = settingsOptimizer;
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
          
            SelectCommand = new DelegateCommand<object>(FiPostCommmand);
            CancelCommand = new DelegateCommand<object>(Cancel);
            ViewSetupWizardTutorials = new DelegateCommand<object>(OpenLinkInBrowser);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettings);
            // On a first run the save button is captioned Next rather than Save; Wizard is also
            // exposed for binding.
            Wizard = settingsMiscWrapper.FirstTimeRun;
            SaveButtonText = Wizard ? Resources.Next : Resources.Save;

            // The field initializers have already built these items, so they are non-null here;
            // the add order sets the order shown in the list.
            OptimizationLevels.Add(_normal);
            OptimizationLevels.Add(_bestSpeed);
            OptimizationLevels.Add(_good);
            OptimizationLevels.Add(_better);

            // Runs after the items are added, so the item it selects is already in
            // OptimizationLevels.
            GetSettings();
        }

        /// <summary>
        /// Reads the stored level and selects its matching item, for example Levels.Good selects
        /// _good. The selection setter then maps back to the same level, which OptimizationLevel
        /// ignores because the value is unchanged. A stored level outside these four cases leaves
        /// SelectedOptimizationLevel null while OptimizationLevel keeps the stored value.
        /// </summary>
        private void GetSettings()
        {
            OptimizationLevel = _settingsOptimizer.OptimizationLevel;
          
            switch (OptimizationLevel)
            {
                case Levels.Lowest:
                    SelectedOptimizationLevel = _normal;
                    break;
                case Levels.Low:
                    SelectedOptimizationLevel = _bestSpeed;
                    break;
                case Levels.Good:
                    SelectedOptimizationLevel = _good;
                    break;
                case Levels.Best:
                    SelectedOptimizationLevel = _better;
                    break;
            }
        }

        /// <summary>
        /// Compares the stored level with the in-memory one, so a selection or reset that lands
        /// back on the stored level counts as unchanged.
        /// </summary>
        public bool IsSettingsChanged()
        {
            if (_settingsOptimizer.OptimizationLevel != OptimizationLevel)
                return true;
            return false;
        }

        private void OpenLinkInBrowser(object o)
        {
            _browserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
        }

        /// <summary>
        /// Saves and notifies only when the level differs from the stored one, but closes the
        /// dialog with OK either way.
        /// </summary>
        private void FiPostCommmand(object o)
        {
            if (IsSettingsChanged())
            {
                SaveSetting();
                _optimizationSettingsChangedNotification.Notify();
            }
            DialogOk();
        }

        private void SaveSetting()
        {
            _settingsOptimizer.OptimizationLevel = OptimizationLevel;
        }

        private void Cancel(object o)
        {
            DialogCancel();
        }
        /// <summary>
        /// Asks for confirmation and passes the parameterless overload as the callback; that
        /// overload changes only this view model, so nothing is stored until SelectCommand runs.
        /// </summary>
        private void ResetOptimizationSettings(object o)
        {
            _promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues, "", ResetOptimizationSettings);
        }

        /// <summary>
        /// Sets both properties so the level and the combo selection agree on Levels.Good and its
        /// _good item.
        /// </summary>
        private void ResetOptimizationSettings()
        {
            OptimizationLevel = Levels.Good;
            SelectedOptimizationLevel = _good;
        }

        public Levels OptimizationLevel
        {
            get { return _optimizationLevel; }
            // Private, so the level changes only through the selection, a reset or loading;
            // setting an equal value raises no notification.
            private set
            {
                if (value == _optimizationLevel)
                    return;
                _optimizationLevel = value;
                OnPropertyChanged("OptimizationLevel");
            }
        }

        public ObservableCollection<ComboGraphicItem> OptimizationLevels { get { return _optimizationLevels; } }

        private readonly ObservableCollection<ComboGraphicItem> _optimizationLevels = new ObservableCollection<ComboGraphicItem>();
        /// <summary>
        /// Item names differ from the levels they map to: _normal maps to Levels.Lowest and
        /// _bestSpeed to Levels.Low, as the selection setter below shows.
        /// </summary>
        private readonly ComboGraphicItem _normal = new ComboGraphicItem(Resources.Lowest, ResourceImageNames.Normal);
        private readonly ComboGraphicItem _bestSpeed = new ComboGraphicItem(Resources.Low, ResourceImageNames.BestSpeed);
        private readonly ComboGraphicItem _good = new ComboGraphicItem(Resources.Good, ResourceImageNames.Good);
        private readonly ComboGraphicItem _better = new ComboGraphicItem(Resources.Best, ResourceImageNames.Better);


        private ComboGraphicItem _selectedOptimizationLevel;
        private Levels _optimizationLevel;

        public ComboGraphicItem SelectedOptimizationLevel
        {
            get { return _selectedOptimizationLevel; }
            set
            {
                // Items are matched by reference, so only the four fields above map to a level;
                // null or any other item is stored and announced but leaves OptimizationLevel
                // unchanged.
                if (ReferenceEquals(_selectedOptimizationLevel, value))
                    return;
                _selectedOptimizationLevel = value;
                if (ReferenceEquals(_selectedOptimizationLevel, _normal))
                    OptimizationLevel = Levels.Lowest;
                else if (ReferenceEquals(_selectedOptimizationLevel, _bestSpeed))
                    OptimizationLevel = Levels.Low;
                else if (ReferenceEquals(_selectedOptimizationLevel, _good))
                    OptimizationLevel = Levels.Good;
                else if (ReferenceEquals(_selectedOptimizationLevel, _better))
                    OptimizationLevel = Levels.Best;
                OnPropertyChanged("SelectedOptimizationLevel");
            }
        }

        /// <summary>
        /// Raises a change notice on every set, even when the text is the same.
        /// </summary>
        public string SaveButtonText
        {
            get { return _saveButtonText; }
            set
            {
                _saveButtonText = value;
                OnPropertyChanged("SaveButtonText");
            }       
        }
     
        public bool Wizard
        {
            get { return _wizard; }
            set
            {
                _wizard = value;
                OnPropertyChanged("Wizard");
            }
        }
    }
}
