/*
 * Gathers the three material collections, edging, sheets and hardware, behind read-only
 * properties.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialsGroup
    {
        IMaterials<IEdgingMaterial> Edging { get; }
        IMaterials<ISheetMaterial> Sheets { get; }
        IMaterials<IHardwareMaterial> Hardware { get; }        
    }
}
