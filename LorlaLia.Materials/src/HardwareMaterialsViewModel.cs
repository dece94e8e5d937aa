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
    /// <summary>
    /// Backs the hardware material library screen; materials are added and edited through the
    /// hardware material dialog.
    /// </summary>
    public class HardwareMaterialsViewModel : MaterialsViewModelBase<IHardwareMaterial>
    {
        private readonly IHardwareMaterialRepository hardwareMaterialRepository;
        private readonly HardwareMaterialDialogFactory hardwareMaterialDialogFactory;

        public HardwareMaterialsViewModel(IBasicApplicationInfrastructure basicApplicationInfrastructure,
            IMaterials<IHardwareMaterial> hardwareMaterials,
            IHardwareMaterialRepository hardwareMaterialRepository,
            HardwareMaterialDialogFactory hardwareMaterialDialogFactory,
            IPromptDialog promptDialog,
            ICsvOpenDialogFactory csvOpenDialogFactory,
            MaterialsImportHardwareCsvAction materialsImportHardwareCsvAction,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification,
            ISettingsLastRememberedPath settingsLastRememberedPath,
            MaterialsExportHardwareCsvAction materialsExportHardwareCsvAction,
            IExceptionHandler exceptionHandler)
            : base(hardwareMaterials, basicApplicationInfrastructure.ImageRepository, promptDialog, materialsImportHardwareCsvAction,
                materialsExportHardwareCsvAction, jobMaterialsChangedNotification, exceptionHandler)
        {
            this.hardwareMaterialRepository = hardwareMaterialRepository;
            this.hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
        }

        protected override IHardwareMaterial AddMaterial()
        {
            return hardwareMaterialDialogFactory.AddMaterial();
        }

        protected override void EditMaterial(IHardwareMaterial material)
        {
            hardwareMaterialDialogFactory.EditMaterial(material);
        }

        protected override void SaveMaterials()
        {
            hardwareMaterialRepository.SaveMaterials(materials);
        }
    }
}
