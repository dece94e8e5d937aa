/*
 * Builds and shows the modal hardware material selector and returns its view model, which carries
 * the user's choice. The constructor stores four collaborators. Create passes them, with the
 * current material and piece name, to a new HardwareMaterialSelectorViewModel, sets it as the
 * DataContext of a new HardwareMaterialSelectorView and shows the window.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.Materials
{
    public class HardwareMaterialSelectorDialogFactory : LorlaLia.Materials.Interfaces.IHardwareMaterialSelectorDialogFactory
    {
        private readonly LorlaLia.Infrastructure.Interfaces.IImageRepository _imageRepository;
        private readonly LorlaLia.Domain.Materials.Interfaces.IMaterials<LorlaLia.Domain.Materials.Interfaces.IHardwareMaterial> _hardwareMaterials;
        private readonly LorlaLia.Materials.HardwareMaterialsViewModelFactory _hardwareMaterialsViewModelFactory;
        private readonly LorlaLia.Materials.HardwareMaterialDialogFactory _hardwareMaterialDialogFactory;

        public HardwareMaterialSelectorDialogFactory(LorlaLia.Infrastructure.Interfaces.IImageRepository imageRepository, LorlaLia.Domain.Materials.Interfaces.IMaterials<LorlaLia.Domain.Materials.Interfaces.IHardwareMaterial> hardwareMaterials, LorlaLia.Materials.HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory, LorlaLia.Materials.HardwareMaterialDialogFactory hardwareMaterialDialogFactory)
        {
            _hardwareMaterialDialogFactory = hardwareMaterialDialogFactory;
            _hardwareMaterialsViewModelFactory = hardwareMaterialsViewModelFactory;
            _imageRepository = imageRepository;
            _hardwareMaterials = hardwareMaterials;
        }

        /// <summary>
        /// Each call creates a fresh view model and window, so nothing carries over from an earlier
        /// selection. selectedMaterial and pieceName are passed through unchecked.
        /// </summary>
        public LorlaLia.Materials.Interfaces.IHardwareMaterialSelectorViewModel Create(LorlaLia.Domain.Materials.Interfaces.IHardwareMaterial selectedMaterial, string pieceName)
        {
            var viewModel = new HardwareMaterialSelectorViewModel(selectedMaterial, pieceName, _imageRepository, _hardwareMaterials, _hardwareMaterialsViewModelFactory, _hardwareMaterialDialogFactory);
            var view = new LorlaLia.Materials.HardwareMaterialSelectorView();
            view.DataContext = viewModel;
            view.ShowDialogModal();
            // The view model is returned after ShowDialogModal returns. Callers read the selection
            // from it, since the window itself is not returned.
            return viewModel;
        }
    }
}
