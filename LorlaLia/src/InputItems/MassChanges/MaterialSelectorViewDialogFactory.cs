/*
 * Hands out the sheet, edging and hardware material selector dialog factories together.
 */
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
    public class MaterialSelectorViewDialogFactory : IMaterialSelectorViewDialogFactory
    {
        public MaterialSelectorViewDialogFactory(ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory,
            IHardwareMaterialSelectorViewDialogFactory hardwareMaterialSelectorViewDialogFactory,
            IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory)
        {
            SheetMaterialSelectorViewDialogFactory = sheetMaterialSelectorViewDialogFactory;
            HardwareMaterialSelectorViewDialogFactory = hardwareMaterialSelectorViewDialogFactory;
            EdgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
        }

        public ISheetMaterialSelectorViewDialogFactory SheetMaterialSelectorViewDialogFactory { get; private set; }
        public IHardwareMaterialSelectorViewDialogFactory HardwareMaterialSelectorViewDialogFactory { get; private set; }
        public IEdgingMaterialSelectorViewDialogFactory EdgingMaterialSelectorViewDialogFactory { get; private set; }
    }
}
