/*
 * Reads job numbering defaults from one XML container into an injected ISettingsJobDefaults object
 * through IContainerElementParser, changing that object in place. The defaults are an
 * auto-increment flag, a prefix, a suffix, a counter and a startup job reference.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsJobCodeRepositoryLoader : IElementSettingsJobCodeRepositoryLoader
    {
        private readonly ISettingsJobDefaults _settingsJobDefaults;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsJobCodeRepositoryLoader(ISettingsJobDefaults settingsJobDefaults, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsJobDefaults = settingsJobDefaults;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            _settingsJobDefaults.AutoIncrement = _containerElementParser.GetValue(xmlItem, "AutoIncrement", false);
            _settingsJobDefaults.Prefix = _containerElementParser.GetValue(xmlItem, "Prefix", "");
            _settingsJobDefaults.Suffix = _containerElementParser.GetValue(xmlItem, "Suffix", "");
            // The L suffix makes the literal a long, so the counter is read as a 64-bit value
            // rather than an int.
            _settingsJobDefaults.Counter = _containerElementParser.GetValue(xmlItem, "Counter", 0L);
            _settingsJobDefaults.StartupJobReference = _containerElementParser.GetValue(xmlItem, "StartupJobReference", "");
        }
    }
}
