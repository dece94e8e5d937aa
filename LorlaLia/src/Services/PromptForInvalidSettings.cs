/*
 * Runs each setting validator in a fixed order and, for every one that fails, shows that
 * validator's prompt before moving on to the next.
 */
using System.Collections.Generic;

using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Services;

namespace LorlaLia.Services
{
    public class PromptForInvalidSettings : IPromptIfNotValidatedStartupService
    {
        private readonly List<ISettingsValidate> _settingsValidate;

        public PromptForInvalidSettings(SettingsValidateMeasurementSystem settingsValidateMeasurementSystem, SettingsValidateLanguage settingsValidateLanguage, SettingsValidateTheme settingsValidateTheme,
            SettingsValidateIndustryTypes settingsValidateIndustryTypes, SettingsValidateCompanySize settingsCompanySize)
        {
            // The order is language, theme, industry type, company size, then measurement system,
            // whatever the order of the constructor parameters.
            _settingsValidate = new List<ISettingsValidate>()
                                {
                                    settingsValidateLanguage,
                                    settingsValidateTheme,
                                    settingsValidateIndustryTypes,
                                    settingsCompanySize,
                                    settingsValidateMeasurementSystem                          
                                };
        }

        public void Validate()
        {
            foreach (var settingsValidate in _settingsValidate)
            {
                // Validation is not repeated after the prompt. Theme validation also loads the
                // theme, so it has an effect even when nothing is wrong.
                if (!settingsValidate.Validate())
                {
                    settingsValidate.ValidationPrompt();
                }
            }
        }
    }
}
