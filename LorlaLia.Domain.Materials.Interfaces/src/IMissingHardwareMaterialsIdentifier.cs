/*
 * Void method; whatever it finds for the given hardware name and UID goes into the passed result.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMissingHardwareMaterialsIdentifier
    {
        void GetMissingHardwareMaterials( IReplacementMaterialsGroupAsText result, string materialName, string materialUID);
    }
}
