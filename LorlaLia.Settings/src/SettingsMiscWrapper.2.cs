namespace LorlaLia.Settings
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    #endregion

    /// <summary>
    /// In-memory holder for miscellaneous settings and the recent job files list. The values are
    /// plain state; the loaders and converters move them to and from XML.
    /// </summary>
    public class SettingsMiscWrapper : ISettingsMiscWrapper
    {
        #region Fields

        private readonly IRecentFilesOrganizer recentFilesOrganizer;

        /// <summary>
        /// The list is owned and mutated in place. RecentFiles hands out this same instance, not a
        /// copy.
        /// </summary>
        private readonly List<string> recentFiles;

        /// <summary>
        ///     Gets or sets a value indicating whether we are running the software for the first time.
        /// </summary>
        private bool firstTimeRun;

        /// <summary>
        ///     Gets or sets the last run date.
        /// </summary>
        private DateTime lastRunDate;

        /// <summary>
        ///     Gets or sets the version of lorlalia when settings were set last.
        /// </summary>
        private string versionOfLorlaLiaWhenSettingsWereSetLast;

        /// <summary>
        ///     Gets or sets the update last check version.
        /// </summary>
        private string updateLastCheckedVersion;

        /// <summary>
        ///     Gets or sets the last printed report.
        /// </summary>
        private string lastPrintedReport;

        /// <summary>
        ///     Gets or sets the last printed label.
        /// </summary>
        private string lastPrintedLabel;

        /// <summary>
        ///     Gets or sets the default add input item type.
        /// </summary>
        private string defaultAddInputItemType;

        private bool dataSettingsServer;

        private string dataLocation;
        #endregion
        #region Constructors and Destructors

        public SettingsMiscWrapper(IRecentFilesOrganizer recentFilesOrganizer)
        {
            this.recentFilesOrganizer = recentFilesOrganizer;
            this.recentFiles = new List<string>();
           
        }
        #endregion

        #region Implemented Interfaces

        #region ISettingsMiscWrapper

        /// <summary>
        /// Lets the organizer decide the new order and length. Its result is materialised before
        /// the list is cleared, because the organizer receives this same list as input.
        /// </summary>
        public void AddToRecentFiles(string fileToGoToTopOfList)
        {
            var filesResult = this.recentFilesOrganizer.ReorganizeRecentFiles(fileToGoToTopOfList, this.recentFiles);
            this.recentFiles.Clear();
            this.recentFiles.AddRange(filesResult);
        }

    

        /// <summary>
        /// Replaces the whole list, keeping only entries that exist on disk at load time, in their
        /// original order. Duplicates are not removed here.
        /// </summary>
        public void LoadRecentFilesFromArray(IEnumerable<string> recentFiles)
        {
            if (recentFiles == null)
            {
                throw new ArgumentNullException("recentFiles");
            }

            this.recentFiles.Clear();

            foreach (var filename in recentFiles)
            {
                // The FileInfo constructor throws for a null entry or an invalid path, so one bad
                // entry aborts the load partway through.
                var fileInfo = new FileInfo(filename);
                if (fileInfo.Exists)
                {
                    this.recentFiles.Add(filename);
                }
            }
        }

        /// <summary>
        /// Callers can cast this back to List&lt;string&gt; and change it, and it reflects later
        /// changes made through AddToRecentFiles.
        /// </summary>
        public IEnumerable<string> RecentFiles
        {
            get
            {
                return this.recentFiles;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether we are running the software for the first time.
        /// </summary>
        public bool FirstTimeRun
        {
            get
            {
                return this.firstTimeRun;
            }

            set
            {
                this.firstTimeRun = value;
            }
        }

        /// <summary>
        ///     Gets or sets the last run date.
        /// </summary>
        public DateTime LastRunDate
        {
            get
            {
                return this.lastRunDate;
            }

            set
            {
                this.lastRunDate = value;
            }
        }

        /// <summary>
        ///     Gets or sets the version of lorlalia when settings were set last.
        /// </summary>
        public string VersionOfLorlaLiaWhenSettingsWereSetLast
        {
            get
            {
                return this.versionOfLorlaLiaWhenSettingsWereSetLast;
            }

            set
            {
                this.versionOfLorlaLiaWhenSettingsWereSetLast = value;
            }
        }

        public string UpdateLastCheckedVersion
        {
            get
            {
                return this.updateLastCheckedVersion;
            }

            set
            {
                this.updateLastCheckedVersion = value;
            }
        }

        /// <summary>
        ///     Gets or sets the last printed report.
        /// </summary>
        public string LastPrintedReport
        {
            get
            {
                return this.lastPrintedReport;
            }

            set
            {
                this.lastPrintedReport = value;
            }
        }

        /// <summary>
        ///     Gets or sets the last printed label.
        /// </summary>
        public string LastPrintedLabel
        {
            get
            {
                return this.lastPrintedLabel;
            }

            set
            {
                this.lastPrintedLabel = value;
            }
        }

        /// <summary>
        ///     Gets or sets the default add input item type.
        /// </summary>
        public string DefaultAddInputItemType
        {
            get
            {
                return this.defaultAddInputItemType;
            }

            set
            {
                this.defaultAddInputItemType = value;
            }
        }

        public bool DataSettingsServer
        {
            get
            {
                return this.dataSettingsServer;
            }

            set
            {
                this.dataSettingsServer = value;
            }
        }

        public string DataLocation
        {
            get
            {
                return this.dataLocation;
            }

            set
            {
                this.dataLocation = value;
            }
        }
        #endregion
        

        #endregion
    }
}
