/*
 * Checks that the saved language setting can be turned into a culture and, when it cannot, opens
 * the language selector dialog so the user can pick a new one.
 */
using LorlaLia.Factories;
using LorlaLia.Interfaces.Services;
using LorlaLia.Presentation.Settings;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services
{
    public class SettingsValidateLanguage : ISettingsValidate
    {
        private readonly CultureInfoFactory _cultureInfoFactory;
        private readonly LanguageSelectorViewModelDialogFactory _languageSelectorViewModelDialogFactory;
        private readonly ISettingsLocalization _settingsLocalization;

        public SettingsValidateLanguage(CultureInfoFactory cultureInfoFactory, LanguageSelectorViewModelDialogFactory languageSelectorViewModelDialogFactory, ISettingsLocalization settingsLocalization)
        {
            _cultureInfoFactory = cultureInfoFactory;
            _languageSelectorViewModelDialogFactory = languageSelectorViewModelDialogFactory;
            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// Builds a culture from the stored language only to see whether creation throws; the
        /// culture itself is discarded, and an exception of any type yields false.
        /// </summary>
        public bool Validate()
        {
            try
            {
                _cultureInfoFactory.Create(_settingsLocalization.Language);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void ValidationPrompt()
        {
            _languageSelectorViewModelDialogFactory.Prompt();
        }
    }
}
