/*
 * Also groups three selector factories, but its hardware entry is
 * IHardwareMaterialSelectorDialogFactory, which builds from a material and piece name rather than
 * a replacement wrapper.
 */
namespace LorlaLia.Materials.Interfaces
{
    public interface IMaterialsSelectorViewDialogFactories
    {
        ISheetMaterialSelectorViewDialogFactory SheetMaterialSelectorViewDialogFactory { get; }

        IEdgingMaterialSelectorViewDialogFactory EdgingMaterialSelectorViewDialogFactory { get; }

        IHardwareMaterialSelectorDialogFactory HardwareMaterialSelectorDialogFactory { get; }
    }
}
