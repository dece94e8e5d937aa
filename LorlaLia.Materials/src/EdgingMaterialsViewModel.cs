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
    /// Backs the edging material library screen. New and existing materials are edited through the
    /// EdgingMaterialViewModelFactory.
    /// </summary>
    public class EdgingMaterialsViewModel : MaterialsViewModelBase<IEdgingMaterial>
    {
        private readonly IEdgingMaterialRepository edgingMaterialRepository;
        private readonly EdgingMaterialViewModelFactory edgingMaterialViewModelFactory;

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
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.edgingMaterialViewModelFactory = edgingMaterialViewModelFactory;
        }

        protected override IEdgingMaterial AddMaterial()
        {
            return edgingMaterialViewModelFactory.AddMaterial();
        }

        protected override void EditMaterial(IEdgingMaterial material)
        {
            edgingMaterialViewModelFactory.EditMaterial(material);
        }

        protected override void SaveMaterials()
        {
            edgingMaterialRepository.SaveMaterials(materials);
        }
    }
}
