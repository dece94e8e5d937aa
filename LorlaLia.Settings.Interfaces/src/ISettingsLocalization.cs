/*
 * Holds display and regional preferences: dimension order, theme, language, currency details and
 * measurement type.
 */
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLocalization
    {
        bool DimensionsDisplayLengthFirst { get; set; }       
        string Theme { get; set; }
        string Language { get; set; }        
        string CurrencySymbol { get; set; }
        int CurrencySymbolPosition { get; set; }
        bool UseWindowsCurrencySettings { get; set; }

        MeasurementTypes MeasurementType { get; set; }
                
        /// <summary>
        /// The change methods take whole language, measurement and currency objects instead of
        /// setting the raw properties above one at a time.
        /// </summary>
        void ChangeLanguage(ILanguage language);
        void ChangeMeasurement(IApplicationMeasurement measurement);
        void ChangeCurrency(ISettingsCurrency settingsCurrency);
    }
}
