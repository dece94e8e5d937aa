/*
 * Runs at startup over three setting validators, one each for language, theme and units. For each
 * validator whose Validate returns false, it calls that validator's ValidationPrompt so the user
 * can supply the value, and validators that pass are left alone.
 */
namespace LorlaLia.Services
{
    using System.Collections.Generic;

    using LorlaLia.Interfaces;
    using LorlaLia.Interfaces.Services;

    public class PropmtIfNotValidatedService : IPromptIfNotValidatedStartupService
    {
        private readonly List<ISettingsValidate> _settingsValidate;

        public PropmtIfNotValidatedService(
            SettingsValidateMeasurementSystem settingsValidateMeasurementSystem,
            SettingsValidateLanguage settingsValidateLanguage,
            SettingsValidateTheme settingsValidateTheme)
        {
            // List order, not parameter order, sets the prompt sequence: language first, then
            // theme, then measurement system.
            this._settingsValidate = new List<ISettingsValidate>
                                         {
                                             settingsValidateLanguage, settingsValidateTheme,
                                             settingsValidateMeasurementSystem
                                         };
        }

        public void Validate()
        {
            foreach (var settingsValidate in this._settingsValidate)
            {
                if (!settingsValidate.Validate())
                {
                    settingsValidate.ValidationPrompt();
                }
            }
        }
    }
}
