/*
 * Loads language, theme, currency, dimension-order and measurement-unit preferences from the
 * application's registry key into an ISettingsLocalization. Language and theme fall back to the
 * NotSet resource text. The currency symbol falls back to the current thread culture's symbol, so
 * an unset symbol follows the running culture. The measurement unit is parsed into
 * MeasurementTypes, with InchesBase32 used when parsing fails, and errors are tracked in analytics and
 * rethrown as SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using System.Threading;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Registry;

namespace LorlaLia.Settings.Registry
{
    /// <summary>
    /// Localization settings.
    /// </summary>
    public class SettingsLocalizationRegistryLoadRepository : ISettingsLocalizationRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsLocalizationRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsLocalization settings)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            try
            {
                var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;
                settings.DimensionsDisplayLengthFirst = LorlaLiaConversion.ToBoolean(rkApp.GetValue("DimensionsDisplayLengthFirst", true));
                settings.Language = LorlaLiaConversion.ToString(rkApp.GetValue("Language", Resources.NotSet));
                settings.Theme = LorlaLiaConversion.ToString(rkApp.GetValue("Theme", Resources.NotSet));
                // The culture is read at load time, so the fallback symbol depends on which
                // culture the calling thread has when this method runs.
                settings.CurrencySymbol = LorlaLiaConversion.ToString(rkApp.GetValue("CurrencySymbol", Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol));
                settings.UseWindowsCurrencySettings = LorlaLiaConversion.ToBoolean(rkApp.GetValue("UseWindowsCurrencySettings", true));
                // The position falls back to 2 when absent.
                settings.CurrencySymbolPosition = LorlaLiaConversion.ToInt32(rkApp.GetValue("CurrencySymbolPosition", 2));

                //measurement
                //check if it is a valid selection, if not just set it to inch.
                MeasurementTypes measurement;
                // The stored value, or 0 when absent, is turned into text and matched
                // case-insensitively against MeasurementTypes. Member names and numeric text both
                // parse, so an empty key yields the enum value 0 rather than InchesBase32.
                bool success = Enum.TryParse(rkApp.GetValue("MeasurementType", 0).ToString(), true, out measurement);
                if (!success)
                {
                    // Reached only for text that matches no member name and is not numeric, such
                    // as an empty string.
                    measurement = MeasurementTypes.InchesBase32;
                }
                settings.MeasurementType = measurement;
            }
            catch (Exception exception)
            {
                _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                throw new SettingsLoadException("Registry Path: " + exception.Message);
            }
        }
    }
}
