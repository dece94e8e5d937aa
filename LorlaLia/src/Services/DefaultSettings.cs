/*
 * Sets default measurement units, language and optimization method, passing each call to an
 * injected selector or settings object.
 */
using JetBrains.Annotations;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Themes;

namespace LorlaLia.Services
{
    [UsedImplicitly]
    public class DefaultSettings : IDefaultSettings
    {
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IMeasurementSelector _measurementSelector;
        private readonly ILanguageSelector _languageSelector;

        public DefaultSettings(IApp app, ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer,
            IThemeSelector themeSelector, IMeasurementSelector measurementSelector, ILanguageSelector languageSelector)
        {
            _settingsOptimizer = settingsOptimizer;
            _measurementSelector = measurementSelector;
            _languageSelector = languageSelector;
        }


        public void SetDefaultMeasurementSettings()
        {
            // Each public method is independent and changes a single setting, so callers can run
            // them in any order.
            _measurementSelector.SetDefaultMeasurements();
        }

        public void SetDefaultLanguage()
        {
            _languageSelector.SetDefaultLanguage();
        }

        public void SetDefaultOptimizationMethodSelector()
        {
            // The default method optimizes by input piece size.
            _settingsOptimizer.OptimizationType = 0;
        }
    }
}
