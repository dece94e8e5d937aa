/*
 * Writes language, theme, measurement and currency display preferences from an
 * ISettingsLocalization as XML elements, reading the wrapped object each time CreateElements is
 * called and returning a new list on every call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsLocalizationWrapperToXElement : ISettingsLocalizationWrapperToXElement
    {
        private readonly ISettingsLocalization _settingsLocalization;

        public SettingsLocalizationWrapperToXElement(ISettingsLocalization settingsLocalization)
        {
            _settingsLocalization = settingsLocalization;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // MeasurementType is cast to int, so its element holds the underlying number rather
            // than a member name; for example, a member with value 1 is stored as "1".
            var settingsElements = new List<XElement>
            {
                new XElement("DimensionsDisplayLengthFirst", _settingsLocalization.DimensionsDisplayLengthFirst),
                new XElement("Language", _settingsLocalization.Language),
                new XElement("Theme", _settingsLocalization.Theme),
                new XElement("MeasurementType", (int)_settingsLocalization.MeasurementType),
                new XElement("CurrencySymbol", _settingsLocalization.CurrencySymbol),
                new XElement("UseWindowsCurrencySettings", _settingsLocalization.UseWindowsCurrencySettings),
                new XElement("CurrencySymbolPosition", _settingsLocalization.CurrencySymbolPosition)
            };

            return settingsElements;
        }

    }
}
