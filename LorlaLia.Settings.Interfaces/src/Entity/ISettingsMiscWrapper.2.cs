/*
 * Declares assorted run-state settings: a recent-files list, first-run and last-run markers,
 * version strings, the last printed report and label, and the data location.
 */
using System;
using System.Collections.Generic;

namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsMiscWrapper
    {
        void AddToRecentFiles(string fileToGoToTopOfList);
        void LoadRecentFilesFromArray(IEnumerable<string> recentFiles);
        /// <summary>
        /// This is read-only, so callers can change the list only through AddToRecentFiles or
        /// LoadRecentFilesFromArray.
        /// </summary>
        IEnumerable<string> RecentFiles { get; }
        bool FirstTimeRun { get; set; }
        DateTime LastRunDate { get; set; }
        string VersionOfLorlaLiaWhenSettingsWereSetLast { get; set; }
        bool DataSettingsServer { get; set; }
        string UpdateLastCheckedVersion { get; set; }
        string LastPrintedReport { get; set; }
        string LastPrintedLabel { get; set; }
        string DataLocation { get; set; }
        string DefaultAddInputItemType { get; set; }
    }
}
