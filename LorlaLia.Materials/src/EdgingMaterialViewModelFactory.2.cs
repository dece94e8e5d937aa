/*
 * Opens the edging material editor for one existing material and saves the catalogue when the
 * editor is confirmed. The constructor only stores its services. EditMaterial passes most of them
 * to an EdgingMaterialViewModel and uses the catalogue and repository itself afterwards. The steps
 * run in order: copy the material, show the view, check DialogResult, then update and save.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    public class EdgingMaterialViewModelFactory
    {
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _environment;
        private readonly LorlaLia.Infrastructure.Interfaces.IImageRepository _imageRepository;
        /// <summary>
        /// This is the shared catalogue. The view model receives it, and EditMaterial later casts
        /// it to IModifyableMaterials to apply the edit before saving.
        /// </summary>
        private readonly LorlaLia.Domain.Materials.Interfaces.IMaterials<LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial> _edgingMaterials;
        private readonly LorlaLia.Dialog.Interfaces.INotificationDialog _notificationDialog;
        private readonly LorlaLia.Settings.Interfaces.ISettingsLocalization _settingsLocalization;
        private readonly LorlaLia.Domain.Materials.Interfaces.IMaterialFactory<LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial> _edgingMaterialFactory;
        private readonly LorlaLia.Domain.Materials.Interfaces.IEdgingMaterialRepository _edgingMaterialRepository;
        private readonly LorlaLia.Settings.Interfaces.ISettingsTax _settingsTax;
        private readonly LorlaLia.Infrastructure.ImageValidator _imageValidator;
        private readonly LorlaLia.Dialog.ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly MeasurementMatcher _measurementMatcher;

        public EdgingMaterialViewModelFactory(LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment lorlaLiaEnvironment, LorlaLia.Infrastructure.Interfaces.IImageRepository imageRepository, LorlaLia.Domain.Materials.Interfaces.IMaterials<LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial> edgingMaterials, LorlaLia.Dialog.Interfaces.INotificationDialog notificationDialog, LorlaLia.Domain.Materials.Interfaces.IMaterialFactory<LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial> edgingMaterialFactory, LorlaLia.Domain.Materials.Interfaces.IEdgingMaterialRepository edgingMaterialRepository, LorlaLia.Materials.MeasurementMatcher measurementMatcher, LorlaLia.Settings.Interfaces.ISettingsTax settingsTax, LorlaLia.Dialog.ImageOpenDialogFactory imageOpenDialogFactory, LorlaLia.Infrastructure.ImageValidator imageValidator, LorlaLia.Settings.Interfaces.ISettingsLocalization settingsLocalization)
        {
            _environment = lorlaLiaEnvironment;
            _imageRepository = imageRepository;
            _edgingMaterials = edgingMaterials;
            _notificationDialog = notificationDialog;
            _edgingMaterialFactory = edgingMaterialFactory;
            _edgingMaterialRepository = edgingMaterialRepository;
            _measurementMatcher = measurementMatcher;
            _settingsTax = settingsTax;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _imageValidator = imageValidator;
            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// selectedMaterial must be an IEdgingMaterial, or the cast below throws
        /// InvalidCastException. A null passes the cast and reaches CopyExisting as null.
        /// </summary>
        public void EditMaterial(LorlaLia.Domain.Materials.Interfaces.IMaterial selectedMaterial)
        {
            var edgingMaterialView = new EdgingMaterialView();
            var material = _edgingMaterialFactory.CopyExisting((LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial) selectedMaterial);
            // The view model gets the result of CopyExisting rather than selectedMaterial, so
            // edits reach the catalogue only through the Update call below.
            var viewModel = new EdgingMaterialViewModel(material, _environment, _imageRepository, _edgingMaterials, _notificationDialog, _settingsTax, _measurementMatcher, _imageOpenDialogFactory, _imageValidator, _settingsLocalization);
            edgingMaterialView.DataContext = viewModel;

            edgingMaterialView.ShowDialogModal();
            // DialogResult is read after ShowDialogModal returns. When it is false, nothing is
            // updated or saved.
            if (!viewModel.DialogResult) return;

            ((LorlaLia.Domain.Materials.Interfaces.IModifyableMaterials<LorlaLia.Domain.Materials.Interfaces.IEdgingMaterial>) _edgingMaterials).Update(viewModel.Material);
            // Saving follows Update so the repository writes the catalogue with the edited
            // material in it. The whole catalogue is passed, not just the changed item.
            _edgingMaterialRepository.SaveMaterials(_edgingMaterials);
        }
    }
}
