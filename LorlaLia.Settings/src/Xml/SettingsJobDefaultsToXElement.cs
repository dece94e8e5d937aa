/*
 * Turns the job default settings held by an ISettingsJobDefaults into XML elements, reading each
 * property when CreateElements is called rather than at construction, so later changes to that
 * object show up in the next call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsJobDefaultsToXElement : ISettingsJobDefaultsToXElement
    {
        private readonly ISettingsJobDefaults _settingsJobDefaults;

        public SettingsJobDefaultsToXElement(ISettingsJobDefaults settingsJobDefaults)
        {
            _settingsJobDefaults = settingsJobDefaults;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // Element names are the XML tag names written out, so renaming one changes what is
            // stored under that setting.
            var settingsElements = new List<XElement>
            {
                new XElement("AutoIncrement", _settingsJobDefaults.AutoIncrement),
                new XElement("StartupJobReference", _settingsJobDefaults.StartupJobReference),
                new XElement("AutoIncrement", _settingsJobDefaults.AutoIncrement),
                new XElement("Prefix", _settingsJobDefaults.Prefix),
                new XElement("Suffix", _settingsJobDefaults.Suffix),
                new XElement("Counter", _settingsJobDefaults.Counter)
            };

            return settingsElements;
        }

    }
}
