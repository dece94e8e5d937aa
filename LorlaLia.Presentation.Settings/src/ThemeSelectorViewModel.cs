/*
 * Drives the theme picker dialog: it loads the available themes once, preselects the one whose
 * name matches the stored theme setting, and rebuilds a preview control each time the selection
 * changes. Select writes the chosen theme name back to the setting, asks the theme selector to
 * switch the application theme, and closes the dialog as OK; Cancel only closes it. A first-run
 * flag from the misc settings sets the button text to Next or Save, and a separate command opens
 * the setup tutorials link in a browser.
 */
namespace LorlaLia.Presentation.Settings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Languages.Properties;
    using LorlaLia.Settings.Interfaces;
    using Microsoft.Practices.Prism.Commands;
    using Dialog;
    using LorlaLia.Settings.Interfaces.Entity;
    using Services.Interfaces;
    using Themes;
    using Infrastructure.Interfaces;

    public class ThemeSelectorViewModel : DialogViewModelBase
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IEnumerable<ITheme> _themes;
        /// <summary>
        /// Null when no theme's Name matches the stored setting.
        /// </summary>
        private ITheme _selectedTheme;
        private readonly IThemeSelector _themeSelector;
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public ThemeSelectorViewModel(IApplicationThemeFactory themeFactory,
                                      ISettingsLocalization settingsLocalization,
                                      IThemeSelector themeSelector,
                                      ISettingsMiscWrapper settingsMiscWrapper,
                                      IWebBrowserService webBrowserService, 
                                      ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
            _themeSelector = themeSelector;

            _settingsLocalization = settingsLocalization;

            // Themes returns this same sequence and the preselection below reads Themes, so this
            // assignment must come before it.
            _themes = themeFactory.InitializeThemes();
            SelectCommand = new DelegateCommand<object>(ExecuteSelectCommand, CanExecuteSelectCommand);
            CancelCommand = new DelegateCommand<object>(ExecuteCancelCommand, CanExecuteCancelCommand);
            // Opens the tutorials link held by the environment; the command has no can-execute
            // check, so it is always enabled.
            ViewSetupWizardTutorials = new DelegateCommand<object>(o => _webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials));
            // FirstOrDefault yields null when no theme's Name equals the stored setting, and the
            // preview then falls back to the generic dictionary.
            SelectedTheme = Themes.FirstOrDefault(c => c.Name == _settingsLocalization.Theme);
            Wizard = settingsMiscWrapper.FirstTimeRun;
            // SaveButtonText is derived only here, so setting Wizard later does not change the
            // button text.
            SaveButtonText = Wizard ? Resources.Next : Resources.Save;
        }

        public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        #region Command Logic

        private bool CanExecuteSelectCommand(object o)
        {
            return true;
        }

        private bool CanExecuteCancelCommand(object o)
        {
            return true;
        }

        private void ExecuteSelectCommand(object o)
        {
            ApplySelectedTheme();
            DialogOk();
        }

        /// <summary>
        /// The name is stored before the visual switch, so the saved setting is what the next
        /// construction preselects.
        /// </summary>
        private void ApplySelectedTheme()
        {
            if (SelectedTheme == null)
            {
                return;
            }
            _settingsLocalization.Theme = SelectedTheme.Name;
            _themeSelector.SwtichVisualTheme(SelectedTheme);
        }

        /// <summary>
        /// Cancel leaves both the stored setting and the current visual theme unchanged, because
        /// neither is written until Select.
        /// </summary>
        private void ExecuteCancelCommand(object o)
        {
            DialogCancel();
        }

        #endregion

        /// <summary>
        /// Each read builds a new ThemePreview with only the selected theme's dictionary merged,
        /// and the SelectedTheme setter raises a change for this property so bindings fetch a fresh
        /// control.
        /// </summary>
        public UserControl ThemePreviewControl
        {
            get
            {
                var preview = new Theme.ThemePreview();
                var resourcesView = new ResourceDictionary();
                try
                {
                    // The theme's Value is appended straight after Generic with no separator, so
                    // it carries the rest of the resource file name.
                    resourcesView.Source = new Uri(@"pack://application:,,,/LorlaLia.Presentation.Settings;Component/Theme/ResourceDictionaries/Generic" + SelectedTheme.Value, UriKind.RelativeOrAbsolute);
                }
                catch (Exception)
                {
                    // Reached when SelectedTheme is null or the themed dictionary fails to load,
                    // so the preview still receives the plain Generic.xaml dictionary.
                    resourcesView.Source = new Uri(@"/Theme/ResourceDictionaries/Generic.xaml", UriKind.RelativeOrAbsolute);
                }
                preview.Resources.MergedDictionaries.Clear();
                preview.Resources.MergedDictionaries.Add(resourcesView);
                return preview;
            }
        }

        public IEnumerable<ITheme> Themes
        {
            get
            {
                return _themes;
            }
        }

        public ITheme SelectedTheme
        {
            get
            {
                return _selectedTheme;
            }
            set
            {
                // Reassigning the same theme returns early, so no preview is rebuilt.
                if (_selectedTheme == value)
                {
                    return;
                }
                _selectedTheme = value;
                OnPropertyChanged("SelectedTheme");
                OnPropertyChanged("ThemePreviewControl");
            }
        }
        private string _saveButtonText;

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

        private bool _wizard;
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
