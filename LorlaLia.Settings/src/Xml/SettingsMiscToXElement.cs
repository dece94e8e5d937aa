/*
 * Gathers general application state from an ISettingsMiscWrapper into XML elements and adds two
 * values taken at call time: the entry assembly's version and today's date. The recent files are
 * first folded into one delimited string, which then goes into a new list with the other values.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
    public class SettingsMiscToXElement : ISettingsMiscToXElement
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;


        public SettingsMiscToXElement(ISettingsMiscWrapper settingsMiscWrapper)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // Recent files are joined into one string, with "|" after each entry. For example,
            // a.xml and b.xml become "a.xml|b.xml|". An empty list gives an empty string.
            var recentFiles = string.Empty;

            foreach (var recentFile in _settingsMiscWrapper.RecentFiles)
            {
                // Entries are appended in the order RecentFiles yields them.
                recentFiles += recentFile + "|";
            }

            // VersionSettingsSaved and LastRunDate come from the running process, not from the
            // wrapper. The date uses the current culture's short date pattern, so the same day can
            // be stored as different text on machines with different cultures.
            var settingsElements = new List<XElement>
            {
                new XElement("VersionSettingsSaved", Assembly.GetEntryAssembly().GetName().Version.ToString()),
                new XElement("FirstTimeRun", _settingsMiscWrapper.FirstTimeRun),
                new XElement("LastRunDate", System.DateTime.Today.ToShortDateString()),
                new XElement("DataLocation", _settingsMiscWrapper.DataLocation),
                new XElement("DataSettingsServer", _settingsMiscWrapper.DataSettingsServer),
                new XElement("RecentlyOpenedFilesArray", recentFiles),
                new XElement("LastPrintedReport", _settingsMiscWrapper.LastPrintedReport),
                new XElement("LastPrintedLabel", _settingsMiscWrapper.LastPrintedLabel),
                new XElement("UpdateLastCheckedVersion", _settingsMiscWrapper.UpdateLastCheckedVersion),
                new XElement("DefaultAddInputItemType", _settingsMiscWrapper.DefaultAddInputItemType)
            };

            return settingsElements;
        }

    }
}
