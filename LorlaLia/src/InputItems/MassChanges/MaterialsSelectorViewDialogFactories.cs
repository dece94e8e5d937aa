/*
 * Hands the input item plug-ins the sheet, edging and hardware material selector dialog factories.
 */
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
    public class MaterialsSelectorViewDialogFactories : IMaterialsSelectorViewDialogFactories
    {
        public MaterialsSelectorViewDialogFactories(ISheetMaterialSelectorViewDialogFactory sheetMaterialSelectorViewDialogFactory,
            IEdgingMaterialSelectorViewDialogFactory edgingMaterialSelectorViewDialogFactory,
            IHardwareMaterialSelectorDialogFactory hardwareMaterialSelectorDialogFactory)
        {
            SheetMaterialSelectorViewDialogFactory = sheetMaterialSelectorViewDialogFactory;
            EdgingMaterialSelectorViewDialogFactory = edgingMaterialSelectorViewDialogFactory;
            HardwareMaterialSelectorDialogFactory = hardwareMaterialSelectorDialogFactory;
        }

        public ISheetMaterialSelectorViewDialogFactory SheetMaterialSelectorViewDialogFactory { get; private set; }
        public IEdgingMaterialSelectorViewDialogFactory EdgingMaterialSelectorViewDialogFactory { get; private set; }
        public IHardwareMaterialSelectorDialogFactory HardwareMaterialSelectorDialogFactory { get; private set; }
    }
}
