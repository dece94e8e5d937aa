/*
 * Checks one edging material reference against the edging catalog and adds it to the shared result
 * group when either its UID or its name fails to resolve. Blank names and the localized "none"
 * entry are never recorded.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.Materials
{
    public class MissingEdgingMaterialsIdentifier : IMissingEdgingMaterialsIdentifier
    {
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;

        public MissingEdgingMaterialsIdentifier(IMaterials<IEdgingMaterial> edgingMaterials)
        {
            _edgingMaterials = edgingMaterials;
        }

        public void GetMissingEdgingMaterial(IReplacementMaterialsGroupAsText result, string materialName, string materialUID)
        {
            if (string.IsNullOrEmpty(materialName))
                return;

            // Both lookups must succeed for the material to count as present, so a UID that
            // resolves with an unknown name is still reported.
            if (_edgingMaterials.TryGetMaterialByUID(materialUID) != null && _edgingMaterials.GetMaterialByName(materialName) != null)
                return;

            // The "none" choice is a valid selection, not a missing material.
            if (materialName != Resources.None)
                result.AddEdgingMaterial(new MaterialLookup(materialName, materialUID));
        }
    }
}
