/*
 * Packs the application data folder, and the settings file when it lives elsewhere, into a zip
 * that the user saves for support. Cancelling the save dialog writes nothing.
 */
using System.Collections.Generic;
using System.IO;
using LorlaLia.Backup;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Support;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Support
{
    public class SupportBundleService : ISupportBundleService
    {
        private readonly IZipFileFactory _zipFileFactory;
        private readonly IZipSaveDialogFactory _zipSaveDialogFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ISettingsLocationWrapper _settingsLocationWrapper;

        public SupportBundleService(IZipFileFactory zipFileFactory, IZipSaveDialogFactory zipSaveDialogFactory,
            ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsLocationWrapper settingsLocationWrapper)
        {
            _zipFileFactory = zipFileFactory;
            _zipSaveDialogFactory = zipSaveDialogFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsLocationWrapper = settingsLocationWrapper;
        }

        public SupportFileCreationResult CreateSupportFile()
        {
            var items = new List<IZipItem> { new ZipItem(_lorlaLiaEnvironment.ApplicationDataPath) };
            if (_settingsLocationWrapper.UseCustomSettingsLocationApplicationStart)
                items.Add(new ZipItem(_lorlaLiaEnvironment.ApplicationSettingsPath, "Settings"));

            var saveDialog = _zipSaveDialogFactory.CreateDialog(_lorlaLiaEnvironment.UserMyDocumentsPath, string.Empty);
            if (saveDialog.ShowDialog() == LorlaLiaDialogResult.Cancel)
                return new SupportFileCreationResult();

            _zipFileFactory.Create(items).Save(saveDialog.FileName);
            return new SupportFileCreationResult
            {
                FileSavedSuccessfully = true,
                FileLocation = Path.GetDirectoryName(saveDialog.FileName),
                FileName = Path.GetFileName(saveDialog.FileName),
                FileSize = new FileInfo(saveDialog.FileName).Length
            };
        }
    }
}
