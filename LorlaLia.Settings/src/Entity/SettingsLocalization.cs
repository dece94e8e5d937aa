/*
 * Keeps the user's theme, language, currency and measurement choices, and applies some of them to
 * the running process. ChangeLanguage also sets the culture of the language resources, and
 * ChangeCurrency copies the currency values and then replaces the current thread's culture and UI
 * culture. ChangeMeasurement only records the measurement type, and Theme and
 * DimensionsDisplayLengthFirst are plain values with no side effects here.
 */
using System;
using System.Globalization;
using System.Threading;
using LorlaLia.Languages;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsLocalization : ISettingsLocalization
    {
        public bool DimensionsDisplayLengthFirst { get; set; }

        public string Theme { get; set; }

        public string Language { get; set; }

        public string CurrencySymbol { get; set; }

        public int CurrencySymbolPosition { get; set; }

        public bool UseWindowsCurrencySettings { get; set; }

        public MeasurementTypes MeasurementType { get; set; }

        /// <summary>
        /// A null language is ignored and nothing changes. An unknown culture name makes the
        /// CultureInfo constructor throw before Language is assigned, so the stored value stays as
        /// it was.
        /// </summary>
        public void ChangeLanguage(ILanguage language)
        {
            if (language == null)
            {
                return;
            }

            Resources.Culture = new CultureInfo(language.Value);
            this.Language = language.Value;
        }

        public void ChangeMeasurement(IApplicationMeasurement measurement)
        {
            // Unlike ChangeLanguage, a null measurement is rejected with an exception instead of
            // being ignored.
            if (measurement == null) throw new ArgumentNullException("measurement");

            this.MeasurementType = measurement.MeasurementType;
        }

        public void ChangeCurrency(ISettingsCurrency settingsCurrency)
        {
            this.CurrencySymbol = settingsCurrency.CurrencySymbol;
            this.CurrencySymbolPosition = settingsCurrency.CurrencySymbolPosition;
            this.UseWindowsCurrencySettings = settingsCurrency.UseWindowsCurrencySettings;

            // The copied flag picks the culture: either the system culture, or the application's
            // culture with the symbol and position from the passed settings applied.
            CultureInfo culture = settingsCurrency.UseWindowsCurrencySettings
                    ? settingsCurrency.GetWindowsCulture()
                    : settingsCurrency.SetCurrencySymbolOnLorlaLiaCulture(this.CurrencySymbol, 
                        settingsCurrency.CurrencySymbolPosition);

            // Only the calling thread's cultures change, so formatting on other threads keeps its
            // previous culture.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
