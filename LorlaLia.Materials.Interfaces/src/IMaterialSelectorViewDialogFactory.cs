/*
 * Groups the sheet, hardware and edging selector factories so callers can reach all three through
 * one object; its hardware entry uses the wrapper-based factory.
 */
namespace LorlaLia.Materials.Interfaces
{
    public interface IMaterialSelectorViewDialogFactory
    {
        ISheetMaterialSelectorViewDialogFactory SheetMaterialSelectorViewDialogFactory { get; }
        IHardwareMaterialSelectorViewDialogFactory HardwareMaterialSelectorViewDialogFactory { get; }
        IEdgingMaterialSelectorViewDialogFactory EdgingMaterialSelectorViewDialogFactory { get; }
    }
}
