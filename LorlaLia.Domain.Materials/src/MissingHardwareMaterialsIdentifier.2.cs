/*
 * Checks one hardware material reference against the hardware catalog and records it in the shared
 * result group unless both its UID and its name resolve there.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MissingHardwareMaterialsIdentifier : IMissingHardwareMaterialsIdentifier
    {
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;

        public MissingHardwareMaterialsIdentifier(IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            _hardwareMaterials = hardwareMaterials;
        }

        public void GetMissingHardwareMaterials(IReplacementMaterialsGroupAsText result, string materialName, string materialUID)
        {
            // An empty name means nothing is referenced, so there is nothing to report.
            if (string.IsNullOrEmpty(materialName))
                return;

            // If either lookup returns null, for example a known name under an unknown UID, the
            // pair is added.
            if (_hardwareMaterials.TryGetMaterialByUID(materialUID) != null && _hardwareMaterials.GetMaterialByName(materialName) != null)
                return;

            result.AddHardwareMaterial(new MaterialLookup(materialName, materialUID));
        }
    }
}
