/*
 * Groups assorted settings: a recent-files list, first-run and last-run details, the last checked
 * update version, the last printed report and label, the data location and the default input item
 * type.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    using System;
    using System.Collections.Generic;

    public interface ISettingsMiscWrapper
    {
        void AddToRecentFiles(string fileToGoToTopOfList);

        void LoadRecentFilesFromArray(IEnumerable<string> recentFiles);

        /// <summary>
        /// This property has no setter, so through this interface the list changes only by way of
        /// the two methods above.
        /// </summary>
        IEnumerable<string> RecentFiles { get; }

        bool FirstTimeRun { get; set; }

        DateTime LastRunDate { get; set; }

        string VersionOfLorlaLiaWhenSettingsWereSetLast { get; set; }

        bool DataSettingsServer { get; set; }

        bool CheckForUpdatesOnStartup { get; set; }

        string UpdateLastCheckedVersion { get; set; }

        string LastPrintedReport { get; set; }

        string LastPrintedLabel { get; set; }

        string DataLocation { get; set; }

        string DefaultAddInputItemType { get; set; }      
    }
}
