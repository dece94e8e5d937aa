/*
 * Like the edging and hardware identifiers, this reports sheet findings into the passed result
 * instead of returning them.
 */
using LorlaLia.Domain.Materials;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMissingSheetMaterialsIdentifier
    {
        void GetMissingSheetMaterials(IReplacementMaterialsGroupAsText result, string materialName, string materialUID);
    }
}
