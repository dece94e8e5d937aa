using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace Measurements.Tests
{
    /// <summary>
    /// The localization settings hold only the active unit here.
    /// </summary>
    internal class FakeSettingsLocalization : ISettingsLocalization
    {
        public FakeSettingsLocalization(MeasurementTypes measurementType)
        {
            MeasurementType = measurementType;
        }

        public bool DimensionsDisplayLengthFirst { get; set; }
        public string Theme { get; set; }
        public string Language { get; set; }
        public string CurrencySymbol { get; set; }
        public int CurrencySymbolPosition { get; set; }
        public bool UseWindowsCurrencySettings { get; set; }
        public MeasurementTypes MeasurementType { get; set; }

        public void ChangeLanguage(ILanguage language)
        {
        }

        public void ChangeMeasurement(IApplicationMeasurement measurement)
        {
            MeasurementType = measurement.MeasurementType;
        }

        public void ChangeCurrency(ISettingsCurrency settingsCurrency)
        {
        }
    }
}
