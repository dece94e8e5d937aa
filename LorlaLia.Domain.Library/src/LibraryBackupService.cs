/*
 * Backs up the application's library folder into a zip file at a location the user picks, and
 * remembers that location for next time. Backup records an analytics event and builds a zip over
 * the library path. It then shows a save dialog that starts at the last remembered folder and file
 * name. On cancel nothing is written and the remembered location stays as it was. Otherwise the
 * zip is saved to the chosen file.
 */
using System.Collections.Generic;
using System.IO;
using LorlaLia.Backup;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Constants;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryBackupService : ILibraryBackupService
    {
        private readonly IZipSaveDialogFactory _zipSaveDialogFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly IZipFileFactory _zipFileFactory;
        private readonly ILorlaLiaAnalytics _analytics;

        public LibraryBackupService(IZipSaveDialogFactory zipSaveDialogFactory, ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsLastRememberedPath settingsLastRememberedPath, IZipFileFactory zipFileFactory, ILorlaLiaAnalytics analytics)
        {
            _zipSaveDialogFactory = zipSaveDialogFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _zipFileFactory = zipFileFactory;
            _analytics = analytics;
        }

        public void Backup()
        {
            // The event is tracked before the dialog opens, so a backup the user cancels is still
            // counted.
            _analytics.TrackEvent(Events.LibraryBackup, null);

            var zipItem = new ZipItem(_lorlaLiaEnvironment.ApplicationLibraryPath, "");
            // The zip is built before the user has chosen a file, so it is created even when the
            // dialog is then cancelled.
            var createZip = _zipFileFactory.Create(new List<IZipItem> { zipItem });
            var zip = createZip;
            var saveDialog = _zipSaveDialogFactory.CreateDialog(_settingsLastRememberedPath.LastLibraryBackupPath, _settingsLastRememberedPath.LastLibraryBackupFileName);
            var result = saveDialog.ShowDialog();
            if (result == LorlaLiaDialogResult.Cancel)
                return;
            zip.Save(saveDialog.FileName);
            // File name and folder are stored separately; for example, choosing C:\Backups\lib.zip
            // stores "lib.zip" and "C:\Backups", and these open the next backup dialog.
            _settingsLastRememberedPath.LastLibraryBackupFileName = Path.GetFileName(saveDialog.FileName);
            _settingsLastRememberedPath.LastLibraryBackupPath = Path.GetDirectoryName(saveDialog.FileName);

        }


    }
}
