/*
 * Builds the edging-materials screen's view model by gathering its twenty dependencies once and
 * handing them to a new EdgingMaterialsViewModel on request. The constructor only copies each
 * argument into a readonly field, and Create passes those same references on, so each view model
 * built shares one set of services: the material collection, the repository, the dialogs, the
 * settings and the CSV import and export actions. The constructor has to run first, but nothing
 * else limits how often or in what order Create is called.
 */
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Materials.Export;
using LorlaLia.Materials.Import;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Each dependency passes through unchanged, so replacing a service here changes it for every
    /// edging view model this factory creates afterwards.
    /// </summary>
    public class EdgingMaterialsViewModelFactory
    {
        /// <summary>
        /// This is the one collection handed to every view model from Create, so changes made
        /// through one view model are visible to the others.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        private readonly INotificationDialog notificationDialog;
        private readonly IBasicApplicationInfrastructure basicApplicationInfrastructure;
        private readonly IMaterialFactory<IEdgingMaterial> edgingMaterialFactory;
        private readonly IEdgingMaterialRepository edgingMaterialRepository;
        /// <summary>
        /// Guarded by no check of its own here: whatever generator is injected is the one the view
        /// model uses when it needs a unique edging material name.
        /// </summary>
        private readonly IUniqueMaterialNameGenerator<IEdgingMaterial> uniqueEdgingMaterialNameGenerataor;
        private readonly EdgingMaterialViewModelFactory edgingMaterialViewModelFactory;
        /// <summary>
        /// Filled from the constructor parameter importEdgingMaterialsFromCsv, whose name differs
        /// from this field's.
        /// </summary>
        private readonly MaterialsImportEdgingCsvAction materialsImportEdgingCsvAction;
        private readonly MaterialsExportEdgingCsvAction materialsExportEdgingCsvAction;
        private readonly IExceptionHandler exceptionHandler;
        private readonly ICsvOpenDialogFactory csvOpenDialogFactory;
        private readonly MeasurementMatcher measurementMatcher;
        private readonly IPromptDialog promptDialog;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;
        private readonly ISettingsTax settingsTax;
        private readonly ImageOpenDialogFactory imageOpenDialogFactory;
        private readonly ImageValidator imageValidator;
        private readonly ISettingsLocalization settingsLocalization;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        /// <summary>
        /// Only assignment happens here: no argument is checked for null, so a null dependency is
        /// stored and passed on to every view model built later.
        /// </summary>
        public EdgingMaterialsViewModelFactory(
            IMaterials<IEdgingMaterial> edgingMaterials,
            INotificationDialog notificationDialog,
            IBasicApplicationInfrastructure basicApplicationInfrastructure,
            IMaterialFactory<IEdgingMaterial> edgingMaterialFactory,
            IEdgingMaterialRepository edgingMaterialRepository,
            IUniqueMaterialNameGenerator<IEdgingMaterial> uniqueEdgingMaterialNameGenerataor,
            EdgingMaterialViewModelFactory edgingMaterialViewModelFactory,
            ICsvOpenDialogFactory csvOpenDialogFactory,
            MeasurementMatcher measurementMatcher,
            IPromptDialog promptDialog,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification,
            ISettingsTax settingsTax,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            ISettingsLocalization settingsLocalization,
            ISettingsLastRememberedPath settingsLastRememberedPath,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            MaterialsImportEdgingCsvAction importEdgingMaterialsFromCsv,
            MaterialsExportEdgingCsvAction materialsExportEdgingCsvAction,
            IExceptionHandler exceptionHandler
            )
        {
            this.materialsExportEdgingCsvAction = materialsExportEdgingCsvAction;
            this.exceptionHandler = exceptionHandler;
            // The parameter name and field name differ, so a search by one name will not find the
            // other.
            this.materialsImportEdgingCsvAction = importEdgingMaterialsFromCsv;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            this.settingsTax = settingsTax;
            this.imageOpenDialogFactory = imageOpenDialogFactory;
            this.imageValidator = imageValidator;
            this.settingsLocalization = settingsLocalization;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
            this.edgingMaterials = edgingMaterials;
            this.notificationDialog = notificationDialog;
            this.edgingMaterialFactory = edgingMaterialFactory;
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.basicApplicationInfrastructure = basicApplicationInfrastructure;
            this.uniqueEdgingMaterialNameGenerataor = uniqueEdgingMaterialNameGenerataor;
            this.edgingMaterialViewModelFactory = edgingMaterialViewModelFactory;
            this.csvOpenDialogFactory = csvOpenDialogFactory;
            this.measurementMatcher = measurementMatcher;
            this.promptDialog = promptDialog;
        }

        /// <summary>
        /// A new view model is built on each call, but all of them receive the same dependency
        /// instances, so state held by those services carries over between calls.
        /// </summary>
        public EdgingMaterialsViewModel Create()
        {
            // The arguments are positional and follow the view model's constructor, not this
            // class's field or parameter order. For example, lorlaLiaEnvironment is the fifth
            // argument here but the seventeenth constructor parameter, so reordering either list
            // can pass a service into the wrong slot wherever two parameters share a type.
            return new EdgingMaterialsViewModel(
                basicApplicationInfrastructure,
                edgingMaterialFactory,
                edgingMaterials,
                edgingMaterialRepository,
                lorlaLiaEnvironment,
                materialsImportEdgingCsvAction,
                notificationDialog,
                uniqueEdgingMaterialNameGenerataor,
                edgingMaterialViewModelFactory,
                csvOpenDialogFactory,
                measurementMatcher,
                promptDialog,
                jobMaterialsChangedNotification,
                settingsTax,
                imageOpenDialogFactory,
                imageValidator,
                settingsLocalization,
                settingsLastRememberedPath,
                materialsExportEdgingCsvAction,
                exceptionHandler
                );
        }
    }
}
