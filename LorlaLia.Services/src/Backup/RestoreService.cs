/*
 * Restores the material libraries from a chosen zip archive and reloads them into the shared
 * sheet, edging and hardware collections. The open dialog starts at the remembered backup location
 * and calls RestoreFromFile with the picked file. A yes/no prompt then guards the extraction,
 * which MaterialRestoreService performs. After that, the location is remembered and the three
 * libraries are reloaded from their repositories. Each reload has its own error handler, so a
 * failure in one library does not stop the others from loading.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services.Backup
{
    using System.IO;
    using System.Reflection;

    public class RestoreService
    {
        private readonly IMaterials<ISheetMaterial> _materialsSheets;
        private readonly IMaterials<IEdgingMaterial> _materialsEdging;
        private readonly IMaterials<IHardwareMaterial> _materialsHardware;
        private readonly INotificationDialog _notificationDialog;
        private readonly IHardwareMaterialRepository _hardwareMaterialRepository;
        private readonly IEdgingMaterialRepository _edgingMaterialRepository;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly IPromptDialog _promptDialog;
        private readonly IZipOpenDialogFactory _zipOpenDialogFactory;
        private readonly MaterialRestoreService _materialRestoreService;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public RestoreService(
            IMaterialsGroup materialsGroup,
            INotificationDialog notificationDialog,
            IHardwareMaterialRepository hardwareMaterialRepository,
            IEdgingMaterialRepository edgingMaterialRepository,
            ISheetMaterialRepository sheetMaterialRepository,
            IPromptDialog promptDialog,
            IZipOpenDialogFactory zipOpenDialogFactory,
            MaterialRestoreService materialRestoreService,
            ISettingsLastRememberedPath settingsLastRememberedPath,
            ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;

            // Only the three collections are kept from the group; each one is later handed to its
            // repository's LoadMaterials.
            _materialsSheets = materialsGroup.Sheets;
            _materialsEdging = materialsGroup.Edging;
            _materialsHardware = materialsGroup.Hardware;

            _notificationDialog = notificationDialog;
            _hardwareMaterialRepository = hardwareMaterialRepository;
            _edgingMaterialRepository = edgingMaterialRepository;
            _sheetMaterialRepository = sheetMaterialRepository;
            _promptDialog = promptDialog;
            _zipOpenDialogFactory = zipOpenDialogFactory;
            _materialRestoreService = materialRestoreService;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void RestoreMaterials()
        {
            // RestoreFromFile is passed as the callback that receives the chosen file path, and
            // the remembered folder and name seed the dialog.
            _zipOpenDialogFactory.OpenZip(
                _settingsLastRememberedPath.LastMaterialsBackupPath,
                _settingsLastRememberedPath.LastMaterialsBackupFileName,
                RestoreFromFile);
        }

        private void RestoreFromFile(string file)
        {
            // The warning and the replace question each get the generic question text on a new
            // line. A yes runs the extraction, and a no only records an analytics event.
            _promptDialog.PromptYesNo(string.Format("{0}\n {1}",
                Languages.Properties.Resources.BackupRestorationWarning,
                Languages.Properties.Resources.Question),
                string.Format("{0}\n {1}", Languages.Properties.Resources.ReplaceExistingMaterials,
                    Languages.Properties.Resources.Question),
                () => RestoreMaterialsFromFile(file),
                ()=>_lorlaLiaAnalytics.TrackFeature("Cancelled materials restore"));

            // These steps do not depend on the prompt's answer: the chosen location is remembered
            // and all three libraries are reloaded from storage.
            _settingsLastRememberedPath.LastMaterialsBackupPath = Path.GetDirectoryName(file);
            _settingsLastRememberedPath.LastMaterialsBackupFileName = Path.GetFileName(file);

            // The order is edging, sheets, then hardware; each method catches every exception
            // itself, so this order only sets the order of any error messages.
            RestoreMaterialsEdging();
            RestoreMaterialsSheets();
            RestoreMaterialsHardware();
        }

        /// <summary>
        /// Only a file that is not a zip archive becomes a user message here; any other exception
        /// from the extraction propagates to the caller.
        /// </summary>
        private void RestoreMaterialsFromFile(string file)
        {
            try
            {
                _lorlaLiaAnalytics.TrackFeature("Restoring materials from file");
                _materialRestoreService.RestoreMaterialsFromFile(file);
            }
            catch (InvalidZipFileFormatException)
            {
                _notificationDialog.ShowError("Invalid materials restore file.");
            }
        }

        private void RestoreMaterialsHardware()
        {
            try
            {
                _hardwareMaterialRepository.LoadMaterials(_materialsHardware);
            }
            catch (System.Exception e)
            {
                // Logs the exception tagged with the class and method name, for example
                // "RestoreService RestoreMaterialsHardware", then shows the localized error with
                // the exception message appended.
                _lorlaLiaAnalytics.TrackException(e, GetType().Name + " " + MethodBase.GetCurrentMethod().Name);
                _notificationDialog.ShowError(Languages.Properties.Resources.ErrorLoadingHardware + " " + e.Message,
                    Languages.Properties.Resources.ErrorLoading);
            }
        }

        private void RestoreMaterialsSheets()
        {
            try
            {
                _sheetMaterialRepository.LoadMaterials(_materialsSheets);
            }
            catch (System.Exception e)
            {
                // Follows the same pattern as the hardware reload, with the sheet error text.
                _lorlaLiaAnalytics.TrackException(e, GetType().Name + " " + MethodBase.GetCurrentMethod().Name);
                _notificationDialog.ShowError(Languages.Properties.Resources.ErrorLoadingSheets + " " + e.Message,
                    Languages.Properties.Resources.ErrorLoading);
            }
        }

        private void RestoreMaterialsEdging()
        {
            try
            {
                _edgingMaterialRepository.LoadMaterials(_materialsEdging);
            }
            catch (System.Exception e)
            {
                // Follows the same pattern for edging, the library reloaded first during a
                // restore.
                _lorlaLiaAnalytics.TrackException(e, GetType().Name + " " + MethodBase.GetCurrentMethod().Name);
                _notificationDialog.ShowError(Languages.Properties.Resources.ErrorLoadingEdging + " " + e.Message,
                    Languages.Properties.Resources.ErrorLoading);
            }
        }
    }
}
