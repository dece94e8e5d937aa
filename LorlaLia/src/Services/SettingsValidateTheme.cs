/*
 * Checks the saved theme by loading its XAML resource dictionary from the themes assembly into the
 * application, so validation also applies the theme as a side effect. If loading fails with an
 * IOException, the theme setting is reset to Light and that dictionary is loaded instead, and
 * Validate reports false so the caller opens the theme selector. Only an IOException that does not
 * match the missing-theme pattern is also passed to the exception handler for tracing.
 */
using System;
using System.IO;

using LorlaLia.Handlers;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Factories;
using LorlaLia.Interfaces.Services;
using LorlaLia.Presentation.Settings;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services
{
    public class SettingsValidateTheme : ISettingsValidate
    {
        private readonly IAppWrapper _app;
        private readonly IResourceDictionaryFactory _resourceDictionaryFactory;
        private readonly IUriFactory _uriFactory;
        private readonly ThemeSelectorViewModelDialogFactory _themeSelectorViewModelDialogFactory;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IExceptionHandler _exceptionHandler;

        public SettingsValidateTheme(IAppWrapper app, IResourceDictionaryFactory resourceDictionaryFactory, IUriFactory uriFactory, ThemeSelectorViewModelDialogFactory themeSelectorViewModelDialogFactory, ISettingsLocalization settingsLocalization, IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
            _app = app;
            _resourceDictionaryFactory = resourceDictionaryFactory;
            _uriFactory = uriFactory;
            _themeSelectorViewModelDialogFactory = themeSelectorViewModelDialogFactory;
            _settingsLocalization = settingsLocalization;
        }

        public bool Validate()
        {
            try
            {
                var resourceDictionary = _resourceDictionaryFactory.Create();
                // The path is built from the theme name: for example, Theme "Dark" gives
                // /LorlaLia.Themes;component/Dark.xaml.
                var resourceDictionaryUri = _uriFactory.Create(string.Format("/LorlaLia.Themes;component/{0}", _settingsLocalization.Theme + ".xaml"),
                    UriKind.RelativeOrAbsolute);

                resourceDictionary.Source = resourceDictionaryUri;
                _app.ReloadResourceDictionary(resourceDictionary);
                return true;
            }
            catch (IOException ioException)
            {
                // A missing theme file is reset quietly, and any other IOException is reset the
                // same way but also traced; exceptions of other types are not caught here.
                if (IsTheExceptionForMissingTheme(ioException))
                {
                    ResetToDefaultTheme();
                    return false;
                }

                ResetToDefaultTheme();
                _exceptionHandler.HandleWithTracing(ioException);
                return false;
            }
        }

        /// <summary>
        /// Overwrites the stored theme before building the URI, so both the saved setting and the
        /// loaded dictionary become Light.
        /// </summary>
        private void ResetToDefaultTheme()
        {
            _settingsLocalization.Theme = "Light";

            var resourceDictionary = _resourceDictionaryFactory.Create();
            resourceDictionary.Source = _uriFactory.Create(string.Format("/LorlaLia.Themes;component/{0}", _settingsLocalization.Theme + ".xaml"),
                UriKind.RelativeOrAbsolute);

            _app.ReloadResourceDictionary(resourceDictionary);
        }

        /// <summary>
        /// Matches the exception text case-insensitively against three literal markers, the .xaml
        /// extension, the themes assembly name and the text (7), and all three must appear.
        /// </summary>
        private static bool IsTheExceptionForMissingTheme(IOException ioException)
        {
            if (ioException.Message.ToLowerInvariant().Contains(".xaml") &&
                ioException.Message.ToLowerInvariant().Contains("LorlaLia.Themes".ToLowerInvariant()) &&
                ioException.Message.ToLowerInvariant().Contains("(7)".ToLowerInvariant()))
            {
                return true;
            }
            return false;
        }

        public void ValidationPrompt()
        {
            _themeSelectorViewModelDialogFactory.Create();
        }
    }
}
