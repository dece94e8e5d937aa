/*
 * Returns nothing; any finding for the given edging name and UID is reported through the passed
 * result object.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMissingEdgingMaterialsIdentifier
    {
        void GetMissingEdgingMaterial(IReplacementMaterialsGroupAsText result, string materialName, string materialUID);
    }
}
