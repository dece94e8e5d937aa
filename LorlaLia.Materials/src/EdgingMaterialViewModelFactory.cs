/*
 * Edits an edging material in a modal dialog and stores the result. EditMaterial builds a view
 * model around the material returned by CopyExisting, binds it to a new view, shows the view
 * modally, then reads the view model's DialogResult. Unless that result is false, the edited
 * material goes to the shared list's Update and the whole list is saved through the repository.
 * AddMaterial does the same for a new material, which is added to the list instead.
 * The factory holds every service the view model needs and passes the same instances into each
 * view model it builds.
 */
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Materials
{
    public class EdgingMaterialViewModelFactory
    {
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly IImageRepository imageRepository;
        private readonly IMaterials<IEdgingMaterial> edgingMaterials;
        private readonly INotificationDialog notificationDialog;
        private readonly IMaterialFactory<IEdgingMaterial> edgingMaterialFactory;
        private readonly IEdgingMaterialRepository edgingMaterialRepository;
        private readonly MeasurementMatcher measurementMatcher;
        private readonly ISettingsTax settingsTax;
        private readonly ImageOpenDialogFactory imageOpenDialogFactory;
        private readonly ImageValidator imageValidator;
        private readonly ISettingsLocalization settingsLocalization;

        public EdgingMaterialViewModelFactory(
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IImageRepository imageRepository,
            IMaterials<IEdgingMaterial> edgingMaterials,
            INotificationDialog notificationDialog,
            IMaterialFactory<IEdgingMaterial> edgingMaterialFactory,
            IEdgingMaterialRepository edgingMaterialRepository,
            MeasurementMatcher measurementMatcher,
            ISettingsTax settingsTax,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            ISettingsLocalization settingsLocalization)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.imageRepository = imageRepository;
            this.edgingMaterials = edgingMaterials;
            this.notificationDialog = notificationDialog;
            this.edgingMaterialFactory = edgingMaterialFactory;
            this.edgingMaterialRepository = edgingMaterialRepository;
            this.measurementMatcher = measurementMatcher;
            this.settingsTax = settingsTax;
            this.imageOpenDialogFactory = imageOpenDialogFactory;
            this.imageValidator = imageValidator;
            this.settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// A new material joins the list, which is then saved, only when its editor is confirmed:
        /// it is returned then, and null otherwise.
        /// </summary>
        public IEdgingMaterial AddMaterial()
        {
            var viewModel = new EdgingMaterialViewModel(edgingMaterialFactory.Create(), lorlaLiaEnvironment, imageRepository,
                edgingMaterials, notificationDialog, settingsTax, measurementMatcher,
                imageOpenDialogFactory, imageValidator, settingsLocalization);
            new EdgingMaterialView { DataContext = viewModel }.ShowDialogModal();
            if (!viewModel.DialogResult) return null;

            edgingMaterials.Add(viewModel.Material.UID, viewModel.Material);
            edgingMaterialRepository.SaveMaterials(edgingMaterials);
            return viewModel.Material;
        }

        /// <summary>
        /// selectedMaterial must be an IEdgingMaterial; any other IMaterial makes the cast below
        /// throw InvalidCastException before any window opens.
        /// </summary>
        public void EditMaterial(IMaterial selectedMaterial)
        {
            var view = new EdgingMaterialView();
            // The view model is given what CopyExisting returns, not selectedMaterial itself.
            var material = edgingMaterialFactory.CopyExisting((IEdgingMaterial)selectedMaterial);
            var viewModel = new EdgingMaterialViewModel(material, lorlaLiaEnvironment, imageRepository,
                edgingMaterials, notificationDialog, settingsTax, measurementMatcher,
                imageOpenDialogFactory, imageValidator, settingsLocalization);
            view.DataContext = viewModel;
            view.ShowDialogModal();

            // Only a DialogResult equal to false returns here, so this method then neither updates
            // the list nor saves it.
            if (viewModel.DialogResult == false) return;

            edgingMaterials.Update(viewModel.Material);
            // Saves the whole list, not just the edited entry, so this call must come after the
            // Update for the change to be included.
            edgingMaterialRepository.SaveMaterials(edgingMaterials);
        }
    }
}
