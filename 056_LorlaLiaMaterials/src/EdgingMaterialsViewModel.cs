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
    /// Backs the edging material library screen. A new material is edited in its own
    /// EdgingMaterialView and joins the collection only when that editor is confirmed; an existing
    /// one is edited through the EdgingMaterialViewModelFactory.
    /// </summary>
    public class EdgingMaterialsViewModel : MaterialsViewModelBase<IEdgingMaterial>
    {
        private readonly IMaterialFactory<IEdgingMaterial> edgingMaterialFactory;
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        private readonly IEdgingMaterialRepository edgingMaterialRepository;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly IImageRepository imageRepository;
        private readonly INotificationDialog notificationDialog;
        private readonly EdgingMaterialViewModelFactory edgingMaterialViewModelFactory;
        private readonly MeasurementMatcher measurementMatcher;
        private readonly ISettingsTax settingsTax;
        private readonly ImageOpenDialogFactory imageOpenDialogFactory;
        private readonly ImageValidator imageValidator;
        private readonly ISettingsLocalization settingsLocalization;

        public EdgingMaterialsViewModel(IBasicApplicationInfrastructure basicApplicationInfrastructure,
            IMaterialFactory<IEdgingMaterial> edgingMaterialFactory,
            IMaterials<IEdgingMaterial> edgingMaterials,
            IEdgingMaterialRepository edgingMaterialRepository,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            MaterialsImportEdgingCsvAction materialsImportEdgingCsvAction,
            INotificationDialog notificationDialog,
            IUniqueMaterialNameGenerator<IEdgingMaterial> uniqueEdgingMaterialNameGenerator,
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
            MaterialsExportEdgingCsvAction materialsExportEdgingCsvAction,
            IExceptionHandler exceptionHandler)
            : base(edgingMaterials, basicApplicationInfrastructure.ImageRepository, promptDialog, materialsImportEdgingCsvAction,
                materialsExportEdgingCsvAction, jobMaterialsChangedNotification, exceptionHandler)
        {
            this.edgingMaterialFactory = edgingMaterialFactory;
            this.edgingMaterials = edgingMaterials;
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            imageRepository = basicApplicationInfrastructure.ImageRepository;
            this.notificationDialog = notificationDialog;
            this.edgingMaterialViewModelFactory = edgingMaterialViewModelFactory;
            this.measurementMatcher = measurementMatcher;
            this.settingsTax = settingsTax;
            this.imageOpenDialogFactory = imageOpenDialogFactory;
            this.imageValidator = imageValidator;
            this.settingsLocalization = settingsLocalization;
        }

        protected override IEdgingMaterial AddMaterial()
        {
            var viewModel = new EdgingMaterialViewModel(edgingMaterialFactory.Create(), lorlaLiaEnvironment, imageRepository, edgingMaterials,
                notificationDialog, settingsTax, measurementMatcher, imageOpenDialogFactory, imageValidator, settingsLocalization);
            new EdgingMaterialView { DataContext = viewModel }.ShowDialogModal();
            if (!viewModel.DialogResult) return null;

            edgingMaterials.Add(viewModel.Material.UID, viewModel.Material);
            SaveMaterials();
            return viewModel.Material;
        }

        protected override void EditMaterial(IEdgingMaterial material)
        {
            edgingMaterialViewModelFactory.EditMaterial(material);
        }

        protected override void SaveMaterials()
        {
            edgingMaterialRepository.SaveMaterials(edgingMaterials);
        }
    }
}
