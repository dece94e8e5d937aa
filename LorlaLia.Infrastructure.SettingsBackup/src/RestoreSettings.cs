/*
 * Restores a named backup over the settings folder. It resolves the backup's path and copies that
 * tree into the settings folder through the file copier, then grants the Everyone group full
 * control of the settings folder. Copy hands any source and destination straight to the same
 * copier.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.SettingsBackup.Interfaces;

namespace LorlaLia.Infrastructure.SettingsBackup
{
    public class RestoreSettings
    {
        private readonly IFileCopier _fileCopier;

        public RestoreSettings(ILorlaLiaAnalytics lorlaLiaAnalytics, IFileCopier fileCopier = null)
        {
            _fileCopier = fileCopier ?? new FileCopier(lorlaLiaAnalytics);
        }

        public void RestoreSettingsFolder(string uniqueBackupFolderName)
        {
            var restoreSourcePath = SettingsLocations.BackupFolderUniqueLocation(uniqueBackupFolderName);

            _fileCopier.CopyFiles(restoreSourcePath, SettingsLocations.SettingsFolderLocation);

            // Runs only after the copy returns, so if the copy throws, the permissions are left
            // unchanged.
            WorkAroundForSettingsFolderAlreadyBeingPresent(SettingsLocations.SettingsFolderLocation);
        }

        public void Copy(string source, string destination)
        {
            _fileCopier.CopyFiles(source, destination);
        }

        private static void WorkAroundForSettingsFolderAlreadyBeingPresent(string destinationRestoreFolderPath)
        {
            // The world SID is translated to an account name rather than hardcoding "Everyone", so
            // it still works on systems in other languages.
            var securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            var everyoneNTAccount = (NTAccount) securityIdentifier.Translate(typeof (NTAccount));

            var directorySecurity = Directory.GetAccessControl(destinationRestoreFolderPath);
            // The rule is added to the existing access list without replacing it, and with no
            // inheritance flags it applies to the folder itself.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(everyoneNTAccount,
                                                                     FileSystemRights.FullControl,
                                                                     AccessControlType.Allow));
            Directory.SetAccessControl(destinationRestoreFolderPath, directorySecurity);
        }
    }
}
