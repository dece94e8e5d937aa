using System;
using System.IO;

namespace LorlaLia.Infrastructure.SettingsBackup
{
    public static class SettingsLocations
    {
        public static string SettingsFolderLocation
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings"); }
        }

        public static string SettingsBackupFolderLocation
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SettingsBackup"); }
        }

        public static string BackupFolderUniqueLocation(string uniqueBackupFolderName)
        {
            return Path.Combine(SettingsBackupFolderLocation, uniqueBackupFolderName);
        }
    }
}
