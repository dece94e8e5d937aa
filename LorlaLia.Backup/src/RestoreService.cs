/*
 * Restores materials from a backup archive the user picks, then reloads the in-memory stores from
 * disk. RestoreMaterials opens a file dialog seeded with the remembered backup folder and name,
 * and hands the chosen file to RestoreMaterialsFromZip. That method asks the user to confirm
 * replacing existing materials, and the archive is unpacked in the callback passed to this yes/no
 * prompt. It then records the file's location and reloads edging, sheet and hardware materials,
 * settings and library items, in that order. Load failures are reported through the exception
 * handler and do not stop the remaining loads.
 */
namespace LorlaLia.Backup
{
    using System.IO;

    using LorlaLia.Core.Interfaces;
    using LorlaLia.Dialog.Interfaces;
    using LorlaLia.Domain.Library.Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Handlers;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Settings.Interfaces;

    public class RestoreService : IRestoreService
    {
        private readonly IMaterials<ISheetMaterial> sheetMaterialGroup;

        private readonly IMaterials<IEdgingMaterial> edgingMaterialGroup;

        private readonly IMaterials<IHardwareMaterial> hardwareMaterialGroup;

        private readonly IHardwareMaterialRepository hardwareMaterialRepository;

        private readonly IEdgingMaterialRepository edgingMaterialRepository;

        private readonly ISheetMaterialRepository sheetMaterialRepository;

        private readonly IPromptDialog promptDialog;

        private readonly IZipOpenDialogFactory zipOpenDialogFactory;

        private readonly DataRestoreService dataRestoreService;

        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;

        private readonly ILibraryRestoreService libraryRestoreService;

        private readonly ISettingsRepositoryReader settingsRepositoryReader;

        private readonly IExceptionHandler exceptionHandler;

        /// <summary>
        /// Keeps only the three typed groups from the materials group; the repositories refill
        /// these same instances when reloading.
        /// </summary>
        public RestoreService(
            IMaterialsGroup materialsGroup,
            IHardwareMaterialRepository hardwareMaterialRepository,
            IEdgingMaterialRepository edgingMaterialRepository,
            ISheetMaterialRepository sheetMaterialRepository,
            IPromptDialog promptDialog,
            IZipOpenDialogFactory zipOpenDialogFactory,
            DataRestoreService dataRestoreService, 
            ISettingsLastRememberedPath settingsLastRememberedPath, 
            ILibraryRestoreService libraryRestoreService,
            ISettingsRepositoryReader settingsRepositoryReader,
            IExceptionHandler exceptionHandler)
        {
            this.libraryRestoreService = libraryRestoreService;
            this.settingsRepositoryReader = settingsRepositoryReader;
            this.exceptionHandler = exceptionHandler;
            this.sheetMaterialGroup = materialsGroup.Sheets;
            this.edgingMaterialGroup = materialsGroup.Edging;
            this.hardwareMaterialGroup = materialsGroup.Hardware;
            this.hardwareMaterialRepository = hardwareMaterialRepository;
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.promptDialog = promptDialog;
            this.zipOpenDialogFactory = zipOpenDialogFactory;
            this.dataRestoreService = dataRestoreService;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void RestoreMaterials()
        {
            // Passes RestoreMaterialsFromZip as the handler for the chosen file; the remembered
            // folder and name preselect the last backup.
            this.zipOpenDialogFactory.OpenZip(
                this.settingsLastRememberedPath.LastMaterialsBackupPath,
                this.settingsLastRememberedPath.LastMaterialsBackupFileName,
                this.RestoreMaterialsFromZip);
        }

        private void RestoreMaterialsFromZip(string fileName)
        {
            this.promptDialog.PromptYesNo(
                Resources.BackupRestorationWarning + Resources.Question,
                Resources.ReplaceExistingMaterials + Resources.Question,
                () =>
                    {
                        this.RestoreDataFromFile(fileName);
                    });

            // These steps follow the prompt call whatever its outcome, because none of them sits
            // inside the callback.
            this.settingsLastRememberedPath.LastMaterialsBackupPath = Path.GetDirectoryName(fileName);
            this.settingsLastRememberedPath.LastMaterialsBackupFileName = Path.GetFileName(fileName);

            // Each load method catches its own errors, so a failure in one kind of material still
            // lets the other kinds, the settings and the library load.
            this.LoadEdgingMaterials();
            this.LoadSheetMaterials();
            this.LoadHardwareMaterials();
            this.settingsRepositoryReader.Load();

            this.libraryRestoreService.TryLoadLibraryItems();
        }

        private void RestoreDataFromFile(string fileName)
        {
            try
            {
                // Unpacks the archive first and then restores the custom settings file; if the
                // first call throws, the second is skipped.
                this.dataRestoreService.RestoreDataFromFile(fileName);
                this.dataRestoreService.RestoreCustomSettingsFile();
            }
            catch (InvalidZipFileFormatException exception)
            {
                // Only a bad archive format is handled here; any other exception propagates out of
                // the prompt callback.
                this.exceptionHandler.HandleWithMessage(exception, Resources.FileSelectedNotValidFormat);
            }
        }

        private void LoadHardwareMaterials()
        {
            try
            {
                // Fills the shared hardware group; any exception is shown with its message
                // appended after a dash.
                this.hardwareMaterialRepository.LoadMaterials(this.hardwareMaterialGroup);
            }
            catch (System.Exception exception)
            {
                this.exceptionHandler.HandleWithMessage(exception, Resources.ErrorLoadingHardware + Resources.Dash + exception.Message);
            }
        }

        private void LoadSheetMaterials()
        {
            try
            {
                // Same pattern as the hardware load, for the sheet group.
                this.sheetMaterialRepository.LoadMaterials(this.sheetMaterialGroup);
            }
            catch (System.Exception exception)
            {
                this.exceptionHandler.HandleWithMessage(exception, Resources.ErrorLoadingSheets + Resources.Dash + exception.Message);
            }
        }

        private void LoadEdgingMaterials()
        {
            try
            {
                // Same pattern again, for the edging group, which is loaded first.
                this.edgingMaterialRepository.LoadMaterials(this.edgingMaterialGroup);
            }
            catch (System.Exception exception)
            {
                this.exceptionHandler.HandleWithMessage(exception, Resources.ErrorLoadingEdging + Resources.Dash + exception.Message);
            }
        }
    }
}
