using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Converts a <see cref="ISettingsJobClient"/> to a list of Xelement
    /// </summary>
    public class SettingsJobClientWrapperToXElement : ISettingsJobClientWrapperToXElement
    {
        /// <summary>
        /// Held for the life of the converter; each call to CreateElements reads the current values
        /// from it, so later changes to the settings show up in the next output.
        /// </summary>
        private readonly ISettingsJobClient _settingsJobClient;

        /// <summary>
        /// Converts a <see cref="ISettingsJobClient"/> to a list of <see cref="XElement"/>
        /// </summary>
        /// <param name="settingsJobClient">All other <see cref="ISettingsJobClient"/> settings you want to create XElements from</param>
        public SettingsJobClientWrapperToXElement(ISettingsJobClient settingsJobClient)
        {
            _settingsJobClient = settingsJobClient;
        }

        /// <summary>
        /// Returns a new list on every call, so callers may change it without affecting later
        /// calls.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // Each value becomes the text of its own element. A null value gives an empty element
            // rather than an error, since LINQ to XML ignores null content.
            var settingsElements = new List<XElement>
            {
                new XElement("StartupClientName", _settingsJobClient.StartupClientName),
                new XElement("StartupClientVatNumber", _settingsJobClient.StartupClientVatNumber),
                new XElement("StartupClientAddress", _settingsJobClient.StartupClientAddress),
                new XElement("StartupClientCell", _settingsJobClient.StartupClientCell),
                new XElement("StartupClientPhone", _settingsJobClient.StartupClientPhone),
                new XElement("StartupClientFax", _settingsJobClient.StartupClientFax),
                new XElement("StartupClientEmail", _settingsJobClient.StartupClientEmail)
            };

            return settingsElements;
        }

    }
}
