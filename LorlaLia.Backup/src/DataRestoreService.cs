namespace LorlaLia.Backup
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    using Ionic.Zip;

    using LorlaLia.FileLockDetection.Interfaces;
    using LorlaLia.FileSystem.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    /// <summary>
    /// Extracts a backup archive into the application data folder and copies a restored settings
    /// file back into place.
    /// </summary>
    public class DataRestoreService
    {
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        private readonly IFileLockedDetectorNotifier fileLockedDetectorNotifier;

        private readonly ISettingsLocationWrapper settingsLocationWrapper;

        private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;

        public DataRestoreService(
            ILorlaLiaEnvironment lorlaLiaEnvironment, 
            IFileLockedDetectorNotifier fileLockedDetectorNotifier, 
            ISettingsLocationWrapper settingsLocationWrapper, 
            ILorlaLiaFileSystem lorlaLiaFileSystem)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.fileLockedDetectorNotifier = fileLockedDetectorNotifier;
            this.settingsLocationWrapper = settingsLocationWrapper;
            this.lorlaLiaFileSystem = lorlaLiaFileSystem;
        }

        public void RestoreDataFromFile(string file)
        {
            // Rejects non-zip input before opening it, so callers can catch this one exception
            // type.
            if (!ZipFile.IsZipFile(file)) throw new InvalidZipFileFormatException();
            using (var zipFile = new ZipFile(file))
            {
            var entries = new ObservableCollection<ZipEntry>(zipFile.Entries);
            var destinationFolder = this.lorlaLiaEnvironment.ApplicationDataPath;
            // An empty data path falls back to the current directory so the prefix check below
            // still has a full path to compare against.
            var destinationRoot = Path.GetFullPath(string.IsNullOrEmpty(destinationFolder) ? "." : destinationFolder);
            // The trailing separator stops a sibling folder sharing the same prefix from passing
            // the containment check.
            if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                destinationRoot += Path.DirectorySeparatorChar;
            }

            foreach (var entry in entries)
            {
                var destinationPath = Path.GetFullPath(Path.Combine(destinationRoot, entry.FileName));
                // Entries whose resolved path falls outside the data folder are skipped, not
                // extracted.
                if (!destinationPath.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var destinationFileInfo = new FileInfo(destinationPath);
                // Locked files are skipped silently; the rest of the archive still restores.
                if (destinationFileInfo.Exists && this.fileLockedDetectorNotifier.IsFileLocked(destinationFileInfo.FullName))
                {
                    continue;
                }

                // Extracts into the raw data folder, overwriting existing files.
                zipFile.Extract(entry.FileName, destinationFolder, true);
            }
            }
        }

        /// <summary>
        /// When you restore the materials this will go and copy the settings file into the default directory
        /// this is because if you move computers or from development to another enviroment then
        /// it needs to go somewhere the environment knows how to find it.
        /// </summary>
        public void RestoreCustomSettingsFile()
        {
            var settingsBackupFolder = this.lorlaLiaFileSystem.CombinePath(this.lorlaLiaEnvironment.ApplicationDataPath, @"Settings");
            var backupExists = this.lorlaLiaFileSystem.DirectoryExists(settingsBackupFolder);
            // Non-short-circuit &, so the directory check always runs; both must be true to copy.
            if (this.settingsLocationWrapper.UseCustomSettingsLocation & backupExists)
            {
                // Only the first file in the folder is used; an empty folder copies nothing.
                var settingsFile = this.lorlaLiaFileSystem.GetFiles(settingsBackupFolder).FirstOrDefault();
                if (settingsFile != null)
                {
                    this.lorlaLiaFileSystem.CopyFile(settingsFile, this.lorlaLiaEnvironment.ApplicationSettingsPath, true);
                }
            }
        }
    }
}
