/*
 * Backs up the whole application data folder into a zip archive at a location the user picks, and
 * remembers that location. The archive is built before the save dialog opens. The dialog starts
 * from the remembered folder and file name, and those settings change only after a save, so the
 * restore dialog opens in the same place.
 */
using System.IO;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services.Backup
{
    public class BackupService
    {
        private readonly IZipSaveDialogFactory _zipSaveDialogFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ZipFileFactory _zipFileFactory;

        public BackupService(IZipSaveDialogFactory zipSaveDialogFactory, ILorlaLiaEnvironment lorlaLiaEnvironment,
            ISettingsLastRememberedPath settingsLastRememberedPath, ZipFileFactory zipFileFactory)
        {
            _zipSaveDialogFactory = zipSaveDialogFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _zipFileFactory = zipFileFactory;
        }

        public void BackupMaterials()
        {
            var zipFile = _zipFileFactory.Create(_lorlaLiaEnvironment.ApplicationDataPath);
            var dialog = _zipSaveDialogFactory.CreateDialog(
                _settingsLastRememberedPath.LastMaterialsBackupPath,
                _settingsLastRememberedPath.LastMaterialsBackupFileName);

            // Cancelling writes nothing and leaves the remembered location unchanged.
            if (dialog.ShowDialog() == LorlaLiaDialogResult.Cancel) return;

            zipFile.Save(dialog.FileName);

            // The location is stored as a separate folder and file name, the two values the dialog
            // factory takes.
            _settingsLastRememberedPath.LastMaterialsBackupPath = Path.GetDirectoryName(dialog.FileName);
            _settingsLastRememberedPath.LastMaterialsBackupFileName = Path.GetFileName(dialog.FileName);
        }
    }
}
