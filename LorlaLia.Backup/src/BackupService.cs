/*
 * Builds a zip of the application data folder, plus the settings folder when a custom settings
 * location is in use, then asks the user where to save it and writes it there. The save dialog
 * starts from the remembered last backup folder and file name, which RestoreService also uses to
 * seed its open dialog. Both remembered values are updated only after a successful save.
 * BackupData returns false on cancel and true after saving.
 */
namespace LorlaLia.Backup
{
    using System.Collections.Generic;
    using System.IO;

    using LorlaLia.Core.Interfaces;
    using LorlaLia.Dialog.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    public class BackupService : IBackupService
    {
        private readonly IZipSaveDialogFactory zipSaveDialogFactory;

        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;

        private readonly ISettingsLocationWrapper settingsLocationWrapper;

        private readonly IZipFileFactory zipFileFactory;

        public BackupService(
            IZipSaveDialogFactory zipSaveDialogFactory, 
            ILorlaLiaEnvironment lorlaLiaEnvironment, 
            ISettingsLastRememberedPath settingsLastRememberedPath, 
            ISettingsLocationWrapper settingsLocationWrapper, 
            IZipFileFactory zipFileFactory)
        {
            this.zipSaveDialogFactory = zipSaveDialogFactory;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.settingsLocationWrapper = settingsLocationWrapper;
            this.zipFileFactory = zipFileFactory;
        }

        public bool BackupData()
        {
            // The data folder is always the first item and is added with no archive folder name.
            var items = new List<IZipItem> { new ZipItem(this.lorlaLiaEnvironment.ApplicationDataPath) };
            if (this.settingsLocationWrapper.UseCustomSettingsLocationApplicationStart)
            {
                // Stored under a Settings folder in the archive so these entries stay apart from
                // the data entries.
                items.Add(new ZipItem(this.lorlaLiaEnvironment.ApplicationSettingsPath, "Settings"));
            }

            // The archive is built before the dialog is shown, so it is thrown away unsaved if the
            // user cancels.
            var lorlaLiaZip = this.zipFileFactory.Create(items);
            var zipSaveDialog = this.zipSaveDialogFactory.CreateDialog(this.settingsLastRememberedPath.LastMaterialsBackupPath, this.settingsLastRememberedPath.LastMaterialsBackupFileName);
            // On cancel nothing is written and the remembered folder and name keep their old
            // values.
            if (zipSaveDialog.ShowDialog() == LorlaLiaDialogResult.Cancel) return false;
            lorlaLiaZip.Save(zipSaveDialog.FileName);
            // Splits the chosen path for the next dialog: for example, C:\Backups\mats.zip gives
            // folder C:\Backups and name mats.zip.
            this.settingsLastRememberedPath.LastMaterialsBackupPath = Path.GetDirectoryName(zipSaveDialog.FileName);
            this.settingsLastRememberedPath.LastMaterialsBackupFileName = Path.GetFileName(zipSaveDialog.FileName);
            return true;
        }
    }
}
