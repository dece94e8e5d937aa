/*
 * Holds the miscellaneous settings values in memory: chiefly the recent-files list, plus run,
 * update and print details kept in plain get/set properties. The recent-files list is one instance
 * kept for the object's whole lifetime. Loading refills it with entries whose files exist, and
 * adding hands the reordering to the injected organizer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings
{
    public class SettingsMiscWrapper : ISettingsMiscWrapper
    {
        private readonly IRecentFilesOrganizer _recentFilesOrganizer;
        private readonly List<string> _recentFiles;
        private bool _firstTimeRun;
        private System.DateTime _lastRunDate;
        private string _versionOfLorlaLiaWhenSettingsWereSetLast;

        private string _updateLastCheckedVersion;

        private string _lastPrintedReport;
        private string _lastPrintedLabel;
        private string _defaultAddInputItemType;
        private bool _dataSettingsServer;
        private string _dataLocation;

        public SettingsMiscWrapper(IRecentFilesOrganizer recentFilesOrganizer)
        {
            _recentFilesOrganizer = recentFilesOrganizer;
            _recentFiles = new List<string>();
        }

        /// <summary>
        /// The organizer receives the file to promote and the current list and returns the new
        /// sequence; the same list instance is then cleared and refilled rather than replaced.
        /// </summary>
        public void AddToRecentFiles(string fileToGoToTopOfList)
        {
            var files = _recentFilesOrganizer.ReorganizeRecentFiles(fileToGoToTopOfList, _recentFiles);
            _recentFiles.Clear();
            _recentFiles.AddRange(files);
        }

        /// <summary>
        /// Entries keep their given order, duplicates included, but only if the file exists at load
        /// time. The list is cleared before the loop, so a path the FileInfo constructor rejects,
        /// such as an empty string, throws midway and leaves only the entries already added.
        /// </summary>
        public void LoadRecentFilesFromArray(IEnumerable<string> recentFiles)
        {
            if (recentFiles == null) throw new ArgumentNullException("recentFiles");

            _recentFiles.Clear();
            foreach (var recentFile in recentFiles)
            {
                var fileInfo = new FileInfo(recentFile);
                if (fileInfo.Exists)
                {
                    _recentFiles.Add(recentFile);
                }
            }
        }

        /// <summary>
        /// Returns the live list itself, so a caller holding it sees later additions and reloads.
        /// </summary>
        public IEnumerable<string> RecentFiles { get { return _recentFiles; } }
        public bool FirstTimeRun { get { return _firstTimeRun; } set { _firstTimeRun = value; } }
        public System.DateTime LastRunDate { get { return _lastRunDate; } set { _lastRunDate = value; } }
        public string VersionOfLorlaLiaWhenSettingsWereSetLast { get { return _versionOfLorlaLiaWhenSettingsWereSetLast; } set { _versionOfLorlaLiaWhenSettingsWereSetLast = value; } }
        public string UpdateLastCheckedVersion { get { return _updateLastCheckedVersion; } set { _updateLastCheckedVersion = value; } }
        public string LastPrintedReport { get { return _lastPrintedReport; } set { _lastPrintedReport = value; } }
        public string LastPrintedLabel { get { return _lastPrintedLabel; } set { _lastPrintedLabel = value; } }
        public string DefaultAddInputItemType { get { return _defaultAddInputItemType; } set { _defaultAddInputItemType = value; } }
        public bool DataSettingsServer { get { return _dataSettingsServer; } set { _dataSettingsServer = value; } }
        public bool CheckForUpdatesOnStartup { get; set; }
        public string DataLocation { get { return _dataLocation; } set { _dataLocation = value; } }
    }
}
