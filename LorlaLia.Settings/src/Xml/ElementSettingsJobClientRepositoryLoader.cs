/*
 * Fills the startup client details held by an injected ISettingsJobClient object from one XML
 * container: name, address, tax number and contact entries. Each of the seven entries is read as
 * text through IContainerElementParser with an empty string literal and written in place; the
 * loader returns nothing.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsJobClientRepositoryLoader : IElementSettingsJobClientRepositoryLoader
    {
        private readonly ISettingsJobClient _settingsJobClient;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsJobClientRepositoryLoader(ISettingsJobClient settingsJobClient, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsJobClient = settingsJobClient;
        }

        public void Load(XContainer xmlItem)
        {
            // Because the null check comes first, a null container raises before any client field
            // is overwritten.
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            // Assignments happen in this order, so an exception from GetValue partway through
            // leaves the earlier fields already updated.
            _settingsJobClient.StartupClientAddress = _containerElementParser.GetValue(xmlItem, "StartupClientAddress", "");
            _settingsJobClient.StartupClientName = _containerElementParser.GetValue(xmlItem, "StartupClientName", "");
            _settingsJobClient.StartupClientVatNumber = _containerElementParser.GetValue(xmlItem, "StartupClientVatNumber", "");
            _settingsJobClient.StartupClientCell = _containerElementParser.GetValue(xmlItem, "StartupClientCell", "");
            _settingsJobClient.StartupClientPhone = _containerElementParser.GetValue(xmlItem, "StartupClientPhone", "");
            _settingsJobClient.StartupClientFax = _containerElementParser.GetValue(xmlItem, "StartupClientFax", "");
            _settingsJobClient.StartupClientEmail = _containerElementParser.GetValue(xmlItem, "StartupClientEmail", "");
        }
    }
}
