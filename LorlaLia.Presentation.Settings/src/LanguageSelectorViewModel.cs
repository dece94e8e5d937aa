/*
 * Backs the language dialog. It loads the available languages, preselects the stored one (falling
 * back to en-US when nothing is stored), and lets the user confirm, cancel or open the setup
 * tutorials. The constructor keeps the stored language in _selectedLanguage and the shown choice
 * in SelectedLanguage. Select compares the two and announces the language through the change
 * notification only when they differ. Cancel announces the shown choice only when the stored value
 * was the localized not-set text. Wizard and SaveButtonText follow the first-run flag, so the
 * dialog can act as a wizard step.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Services.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Presentation.Settings {
    public class LanguageSelectorViewModel : DialogViewModelBase {
        #region Private Fields

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        private readonly ILanguageSettingsChangedNotification _languageSettingsChangedNotification;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IEnumerable<ILanguage> _availableLanguages;
        /// <summary>
        /// The language that matches the stored setting exactly, without the en-US fallback; it is
        /// null when no entry's Value equals the stored string.
        /// </summary>
        private readonly ILanguage _selectedLanguage;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }
        private ILanguage _privateSelectedLanguage;
        /// <summary>
        /// Set only when the stored language equals the localized not-set text; it makes Cancel
        /// announce the preselected choice instead of discarding it.
        /// </summary>
        private bool _dirty;
        private bool _wizard;
        private string _saveButtonText;

        #endregion


        #region LanguageSelectorViewModel

        public LanguageSelectorViewModel(ILanguageFactory languageFactory, ILanguageSettingsChangedNotification languageSettingsChangedNotification, ISettingsLocalization settingsLocalization, ISettingsMiscWrapper settingsMiscWrapper,
            IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment) {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            Wizard = settingsMiscWrapper.FirstTimeRun;
            // During the first run the button reads Next, as a wizard step, otherwise Save.
            SaveButtonText = Wizard ? LorlaLia.Languages.Properties.Resources.Next : LorlaLia.Languages.Properties.Resources.Save;

            _languageSettingsChangedNotification = languageSettingsChangedNotification;
            _settingsLocalization = settingsLocalization;
            _availableLanguages = languageFactory.GetAvailableLanguages();

            // All three commands can always execute, so the buttons are never disabled by the view
            // model.
            SelectCommand = new DelegateCommand<object>(Select, x => true);
            CancelCommand = new DelegateCommand<object>(Cancel, x => true);
            ViewSetupWizardTutorials = new DelegateCommand<object>(ViewSetupTutorials, x => true);

            // Need the line below because when "Not Set" is the language setting, it can't match up with
            // any of the languages in ILanguage. So, when not set, we select english.
            string currentLanguage = (settingsLocalization.Language == LorlaLia.Languages.Properties.Resources.NotSet || settingsLocalization.Language == "NotSet") ? "en-US" : settingsLocalization.Language;
            // Matches the raw stored value rather than currentLanguage, so in the not-set state
            // this is null unless an entry carries that Value, and Select then announces whatever
            // is chosen, even the en-US default.
            _selectedLanguage = Languages.FirstOrDefault(c => c.Value == settingsLocalization.Language);
            if (settingsLocalization.Language == LorlaLia.Languages.Properties.Resources.NotSet) { _dirty = true; }
            // Example: a stored "NotSet" gives currentLanguage "en-US", so English is preselected,
            // while a stored "de-DE" passes through unchanged; if no entry matches,
            // SelectedLanguage stays null.
            SelectedLanguage = Languages.FirstOrDefault(c => c.Value == currentLanguage);
        }

        #endregion

        #region Commands

        private void Select(object x) {
            // Interface-typed operands compare by reference, and both values come from the same
            // Languages sequence, so an untouched choice announces nothing.
            if (_selectedLanguage != SelectedLanguage) {
                _languageSettingsChangedNotification.Notify(SelectedLanguage);
            }
            DialogOk();
        }

        private void Cancel(object x) {
            // Only the not-set start reaches this, so cancelling the first prompt still announces
            // the preselected language.
            if (_dirty) {
                _languageSettingsChangedNotification.Notify(SelectedLanguage);
            }
            DialogCancel();
        }
        // View Setup Wizard Tutorials Button
        private void ViewSetupTutorials(object x) {
            _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
        }
        #endregion

        #region Properties

        public IEnumerable<ILanguage> Languages {
            get { return _availableLanguages; }
        }

        public ILanguage SelectedLanguage {
            get { return _privateSelectedLanguage; }
            set {
                // Skips the change event when the same instance is assigned again; Wizard and
                // SaveButtonText below raise it on every set.
                if (_privateSelectedLanguage == value) return;
                _privateSelectedLanguage = value;
                OnPropertyChanged("SelectedLanguage");
            }
        }

        public bool Wizard {
            get { return _wizard; }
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

        #endregion
    }
}
