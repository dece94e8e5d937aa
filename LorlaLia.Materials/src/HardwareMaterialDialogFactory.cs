using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Opens the hardware material editor for a new or a copied material; only a confirmed editor
    /// changes the catalogue, which is then saved whole.
    /// </summary>
    public class HardwareMaterialDialogFactory
    {
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly IMaterialFactory<IHardwareMaterial> _hardwareMaterialFactory;
        private readonly IHardwareMaterialRepository _hardwareMaterialRepository;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISettingsTax _settingsTax;

        public HardwareMaterialDialogFactory(IMaterials<IHardwareMaterial> hardwareMaterials, IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory,
            IHardwareMaterialRepository hardwareMaterialRepository, INotificationDialog notificationDialog, ISettingsTax settingsTax)
        {
            _hardwareMaterials = hardwareMaterials;
            _hardwareMaterialFactory = hardwareMaterialFactory;
            _hardwareMaterialRepository = hardwareMaterialRepository;
            _notificationDialog = notificationDialog;
            _settingsTax = settingsTax;
        }

        public IHardwareMaterial AddMaterial()
        {
            var viewModel = Show(_hardwareMaterialFactory.Create());
            if (!viewModel.DialogResult) return null;

            _hardwareMaterials.Add(viewModel.Material.UID, viewModel.Material);
            _hardwareMaterialRepository.SaveMaterials(_hardwareMaterials);
            return viewModel.Material;
        }

        public void EditMaterial(IHardwareMaterial selectedMaterial)
        {
            var viewModel = Show(_hardwareMaterialFactory.CopyExisting(selectedMaterial));
            if (!viewModel.DialogResult) return;

            _hardwareMaterials.Update(viewModel.Material);
            _hardwareMaterialRepository.SaveMaterials(_hardwareMaterials);
        }

        private HardwareMaterialViewModel Show(IHardwareMaterial material)
        {
            var viewModel = new HardwareMaterialViewModel(material, _hardwareMaterials, _notificationDialog, _settingsTax);
            new HardwareMaterialView { DataContext = viewModel }.ShowDialogModal();
            return viewModel;
        }
    }
}
