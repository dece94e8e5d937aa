/*
 * Shows the edging material selector over the edging materials handed in and returns its view model
 * once the window has closed.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
    public class EdgingMaterialSelectorViewDialogFactory : IEdgingMaterialSelectorViewDialogFactory
    {
        private readonly IImageRepository _imageRepository;

        public EdgingMaterialSelectorViewDialogFactory(IImageRepository imageRepository)
        {
            _imageRepository = imageRepository;
        }

        public IEdgingMaterialSelectorViewModel Create(IEdgingMaterial selectedMaterial, string pieceName, IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            return Show(selectedMaterial == null ? null : selectedMaterial.UID, pieceName, edgingMaterials);
        }

        public IEdgingMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper, IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            return Show(wrapper.ReplacementMaterial == null ? null : wrapper.ReplacementMaterial.UID, string.Empty, edgingMaterials);
        }

        private IEdgingMaterialSelectorViewModel Show(string selectedMaterialUid, string pieceName, IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            var viewModel = new EdgingMaterialSelectorViewModel(selectedMaterialUid, pieceName, edgingMaterials, _imageRepository);
            new EdgingMaterialSelectorView { DataContext = viewModel }.ShowDialogModal();
            return viewModel;
        }
    }
}
