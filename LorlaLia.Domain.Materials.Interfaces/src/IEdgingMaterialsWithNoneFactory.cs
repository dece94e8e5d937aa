/*
 * Takes an edging collection and returns one of the same type from AddNoneMaterial.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IEdgingMaterialsWithNoneFactory
    {
        IMaterials<IEdgingMaterial> AddNoneMaterial(IMaterials<IEdgingMaterial> materials);
    }
}
