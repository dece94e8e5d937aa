/*
 * Exposes one IMaterialFactory for each of the three material kinds, sheet, edging and hardware.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialsGroupFactory
    {
        IMaterialFactory<ISheetMaterial> SheetMaterialFactory { get; }
        IMaterialFactory<IEdgingMaterial> EdgingMaterialFactory { get; }
        IMaterialFactory<IHardwareMaterial> HardwareMaterialFactory { get; }
    }
}
