/*
 * Shows the sheet material selector and returns its view model once the window has closed.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
    public class SheetMaterialSelectorViewDialogFactory : ISheetMaterialSelectorViewDialogFactory
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;

        public SheetMaterialSelectorViewDialogFactory(IMaterials<ISheetMaterial> sheetMaterials)
        {
            _sheetMaterials = sheetMaterials;
        }

        public ISheetMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper)
        {
            return Show(wrapper.ReplacementMaterial == null ? null : wrapper.ReplacementMaterial.UID, string.Empty);
        }

        public ISheetMaterialSelectorViewModel Create(ISheetMaterial selectedMaterial, string pieceName)
        {
            return Show(selectedMaterial == null ? null : selectedMaterial.UID, pieceName);
        }

        private ISheetMaterialSelectorViewModel Show(string selectedMaterialUid, string pieceName)
        {
            var viewModel = new SheetMaterialSelectorViewModel(selectedMaterialUid, pieceName, _sheetMaterials);
            new SheetMaterialSelectorView { DataContext = viewModel }.ShowDialogModal();
            return viewModel;
        }
    }
}
