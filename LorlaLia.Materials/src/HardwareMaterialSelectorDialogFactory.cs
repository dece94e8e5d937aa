/*
 * Opens a modal hardware-selector window for one named part and returns its view model. Create
 * builds the view model from the current selection, the part name and the injected services, and
 * binds it to a new selector view. It then shows the view modally and returns that same view
 * model, so the caller reads the outcome from the view model's state rather than from the window's
 * result.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.Materials
{
    public class HardwareMaterialSelectorDialogFactory : IHardwareMaterialSelectorDialogFactory
    {
        private readonly IImageRepository imageRepository;
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly HardwareMaterialsViewModelFactory viewModelFactory;
        private readonly HardwareMaterialDialogFactory hardwareMaterialDialogFactory;
        private readonly IJobMaterialsChangedNotification jobMaterialsChangedNotification;

        public HardwareMaterialSelectorDialogFactory(
            IImageRepository imageRepository,
            IMaterials<IHardwareMaterial> hardwareMaterials,
            HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory,
            HardwareMaterialDialogFactory hardwareMaterialDialogFactory,
            IJobMaterialsChangedNotification jobMaterialsChangedNotification
            )
        {
            this.hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
            this.jobMaterialsChangedNotification = jobMaterialsChangedNotification;
            // The injected hardware view-model factory is kept under the field name
            // viewModelFactory and passed on unchanged to each new view model.
            viewModelFactory = hardwareMaterialsViewModelFactory;
            this.imageRepository = imageRepository;
            this.hardwareMaterials = hardwareMaterials;
        }

        public IHardwareMaterialSelectorViewModel Create(IHardwareMaterial selectedMaterial, string pieceName)
        {
            var viewModel = new HardwareMaterialSelectorViewModel(selectedMaterial, pieceName,
                imageRepository, hardwareMaterials, viewModelFactory, hardwareMaterialDialogFactory, jobMaterialsChangedNotification);
            var view = new HardwareMaterialSelectorView();
            view.DataContext = viewModel;
            view.ShowDialogModal();
            
            // The view model is returned the same way however the window closed, so any closing
            // outcome has to be read from it.
            return viewModel;
        }
    }
}
