/*
 * Builds the hardware-materials screen's view model from dependencies captured once at
 * construction. The constructor copies most of its arguments into readonly fields, and Create
 * hands those same instances to each new HardwareMaterialsViewModel. The dialog factory, the
 * repository, the CSV actions and the shared material collection all reach the view model by this
 * one path.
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
    public class HardwareMaterialsViewModelFactory
    {
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly IExceptionHandler exceptionHandler;
        private readonly IBasicApplicationInfrastructure basicApplicationInfrastructure;
        private readonly IHardwareMaterialRepository hardwareMaterialRepository;
        private readonly HardwareMaterialDialogFactory hardwareMaterialDialogFactory;
        private readonly ICsvOpenDialogFactory csvOpenDialogFactory;
        private readonly IPromptDialog promptDialog;
        private readonly MaterialsExportHardwareCsvAction materialsExportHardwareCsvAction;
        private readonly MaterialsImportHardwareCsvAction materialsImportHardwareCsvAction;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;

        /// <summary>
        /// Assignment only, with no null checks, so whatever is injected reaches each view model as
        /// is.
        /// </summary>
        public HardwareMaterialsViewModelFactory(
            IMaterials<IHardwareMaterial> hardwareMaterials,
            INotificationDialog notificationDialog,
            IBasicApplicationInfrastructure basicApplicationInfrastructure,
            IHardwareMaterialRepository hardwareMaterialRepository,
            HardwareMaterialDialogFactory hardwareMaterialDialogFactory,
            ICsvOpenDialogFactory csvOpenDialogFactory,
            IPromptDialog promptDialog,
            MaterialsImportHardwareCsvAction importHardwareMaterialsFromCsv,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification,
            ISettingsLastRememberedPath settingsLastRememberedPath,
            MaterialsExportHardwareCsvAction materialsExportHardwareCsvAction,
            IExceptionHandler exceptionHandler
            )
        {
            this.materialsExportHardwareCsvAction = materialsExportHardwareCsvAction;
            this.exceptionHandler = exceptionHandler;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.hardwareMaterials = hardwareMaterials;
            this.hardwareMaterialRepository = hardwareMaterialRepository;
            this.basicApplicationInfrastructure = basicApplicationInfrastructure;
            this.hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
            this.csvOpenDialogFactory = csvOpenDialogFactory;
            this.promptDialog = promptDialog;
            // Filled from the parameter importHardwareMaterialsFromCsv, whose name differs from
            // the field's.
            this.materialsImportHardwareCsvAction = importHardwareMaterialsFromCsv;
        }

        /// <summary>
        /// Each call yields a separate view model, but every one of them shares the same injected
        /// services and material collection.
        /// </summary>
        public HardwareMaterialsViewModel Create()
        {
            // Positional arguments must match the view model's constructor order. Here the import
            // action comes before the export action, the reverse of the sheet factory's Create.
            return new HardwareMaterialsViewModel(
                basicApplicationInfrastructure,
                hardwareMaterials,
                hardwareMaterialRepository,
                hardwareMaterialDialogFactory,
                promptDialog,
                csvOpenDialogFactory,
                materialsImportHardwareCsvAction,
                jobMaterialsChangedNotification,
                settingsLastRememberedPath,
                materialsExportHardwareCsvAction,
                exceptionHandler
                );
        }
    }
}
