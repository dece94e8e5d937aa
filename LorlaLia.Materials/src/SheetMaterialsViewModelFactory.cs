/*
 * Builds the sheet-materials screen's view model from thirteen dependencies captured when the
 * factory is constructed. The constructor stores each argument in a readonly field, and Create
 * passes those same instances to a new SheetMaterialsViewModel on each call. Every view model
 * therefore shares the material collection, the repository, the unique-name generator and the CSV
 * import and export actions. The factory must be constructed before Create can be called, and
 * nothing here limits how often Create may be called.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Materials.Export;
using LorlaLia.Materials.Import;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetMaterialsViewModelFactory
    {
        private readonly IMaterials<ISheetMaterial> sheetMaterials;
        private readonly IBasicApplicationInfrastructure basicApplicationInfrastructure;
        private readonly IMaterialFactory<ISheetMaterial> sheetMaterialFactory;
        private readonly ISheetMaterialRepository sheetMaterialRepository;
        /// <summary>
        /// This is the injected generator passed straight to the view model, which relies on it
        /// when it needs a unique sheet material name.
        /// </summary>
        private readonly IUniqueMaterialNameGenerator<ISheetMaterial> uniqueSheetMaterialNameGenerataor;
        private readonly SheetMaterialViewModelFactory sheetMaterialViewModelFactory;
        private readonly IPromptDialog promptDialog;
        private readonly ICsvOpenDialogFactory csvOpenDialogFactory;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly MaterialsExportSheetCsvAction materialsExportSheetCsvAction;
        private readonly MaterialsImportSheetCsvAction materialsImportSheetCsvAction;
        private readonly IExceptionHandler exceptionHandler;

        /// <summary>
        /// No argument is validated: each is stored as given, including null.
        /// </summary>
        public SheetMaterialsViewModelFactory(
            IMaterials<ISheetMaterial> sheetMaterials,
            IBasicApplicationInfrastructure basicApplicationInfrastructure,
            IMaterialFactory<ISheetMaterial> sheetMaterialFactory,
            ISheetMaterialRepository sheetMaterialRepository,
            IUniqueMaterialNameGenerator<ISheetMaterial> uniqueSheetMaterialNameGenerataor,
            SheetMaterialViewModelFactory sheetMaterialViewModelFactory,
            IPromptDialog promptDialog,
            ICsvOpenDialogFactory csvOpenDialogFactory,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification,
            ISettingsLastRememberedPath settingsLastRememberedPath,
            MaterialsExportSheetCsvAction exportSheetCsvAction,
            MaterialsImportSheetCsvAction importSheetMaterialsFromCsv,
            IExceptionHandler exceptionHandler)
        {
            // The parameters exportSheetCsvAction and importSheetMaterialsFromCsv fill fields
            // whose names differ, so renaming one side does not rename the other.
            this.materialsExportSheetCsvAction = exportSheetCsvAction;
            this.materialsImportSheetCsvAction = importSheetMaterialsFromCsv;
            this.exceptionHandler = exceptionHandler;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.sheetMaterials = sheetMaterials;
            this.sheetMaterialFactory = sheetMaterialFactory;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.basicApplicationInfrastructure = basicApplicationInfrastructure;
            this.uniqueSheetMaterialNameGenerataor = uniqueSheetMaterialNameGenerataor;
            this.sheetMaterialViewModelFactory = sheetMaterialViewModelFactory;
            this.promptDialog = promptDialog;
            this.csvOpenDialogFactory = csvOpenDialogFactory;
        }

        /// <summary>
        /// Each call creates a fresh view model, but the dependencies are shared instances rather
        /// than per-call ones, so any state they hold carries over from one view model to the next.
        /// </summary>
        public SheetMaterialsViewModel Create()
        {
            // The arguments are positional and follow the view model's constructor. Export
            // precedes import here, while the hardware factory passes import first.
            return new SheetMaterialsViewModel(
                basicApplicationInfrastructure,
                sheetMaterials,
                sheetMaterialFactory,
                sheetMaterialRepository,
                uniqueSheetMaterialNameGenerataor,
                sheetMaterialViewModelFactory,
                promptDialog,
                csvOpenDialogFactory,
                jobMaterialsChangedNotification,
                settingsLastRememberedPath,
                materialsExportSheetCsvAction,
                materialsImportSheetCsvAction,
                exceptionHandler
                );
        }
    }
}
