/*
 * Builds unique backup folder names and remembers the last one saved. Generate joins a timestamp
 * and a new guid from the injected or default providers. SaveBackedupNameToFile writes a name to a
 * file in the settings backup folder, and GetMostRecentlyGeneratedName reads that file back, so it
 * returns empty until a save has happened.
 */
using System.IO;
using System.Reflection;
using LorlaLia.DateTime;
using LorlaLia.DateTime.Interfaces;
using LorlaLia.Guid;
using LorlaLia.Guid.Interfaces;
using LorlaLia.Infrastructure.SettingsBackup.Interfaces;

namespace LorlaLia.Infrastructure.SettingsBackup
{
    public class BackupFolderNameGenerator : IBackupFolderNameGenerator
    {
        private readonly ILorlaLiaDateTime _lorlaLiaDateTime;
        private readonly ILorlaLiaGuid _lorlaLiaGuid;
        private readonly string MostRecentlyGeneratedFilePath;

        /// <summary>
        /// Allows you to control the unique folder names..
        /// </summary>
        /// <param name="lorlaLiaGuid">So you can get predictable guids</param>
        /// <param name="lorlaLiaDateTime">So you can generate a predictable datetime - Default means unattended</param>
        public BackupFolderNameGenerator(ILorlaLiaGuid lorlaLiaGuid = null, ILorlaLiaDateTime lorlaLiaDateTime = null)
        {
            // The record file is named after the executing assembly and has no extension.
            MostRecentlyGeneratedFilePath = Path.Combine(SettingsLocations.SettingsBackupFolderLocation,
                                                         Assembly.GetExecutingAssembly().GetName().Name);

            _lorlaLiaDateTime = lorlaLiaDateTime ?? new LorlaLiaDateTime();
            _lorlaLiaGuid = lorlaLiaGuid ?? new LorlaLiaGuid();
        }

        public string Generate()
        {
            // Hyphens take the place of colons in the time because colons are not allowed in
            // Windows folder names; the guid follows after a double hyphen.
            var backupFolderName = string.Format("{0}--{1}", _lorlaLiaDateTime.Now().ToString("yyyy-MM-ddTHH-mm-ss"), _lorlaLiaGuid.NewGuid());
            return backupFolderName;
        }

        public string GetMostRecentlyGeneratedName()
        {
            if (!File.Exists(MostRecentlyGeneratedFilePath))
                return string.Empty;

            var mostRecentlyGeneratedName= File.ReadAllText(MostRecentlyGeneratedFilePath);
            return mostRecentlyGeneratedName;
        }

        public void SaveBackedupNameToFile(string directoryName)
        {
            // File.WriteAllText does not create missing directories, so the folder is made first;
            // each save overwrites the name saved before it.
            if (!Directory.Exists(SettingsLocations.SettingsBackupFolderLocation))
                Directory.CreateDirectory(SettingsLocations.SettingsBackupFolderLocation);

            File.WriteAllText(MostRecentlyGeneratedFilePath, directoryName);
        }
    }
}
