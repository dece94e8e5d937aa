/*
 * Adds a hardware material to the caller's group when the hardware library does not find it by
 * both UID and name.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class MissingHardwareMaterialsIdentifier : IMissingHardwareMaterialsIdentifier
	{
		private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;

		public MissingHardwareMaterialsIdentifier(IMaterials<IHardwareMaterial> hardwareMaterials)
		{
			this._hardwareMaterials = hardwareMaterials;
		}

		public void GetMissingHardwareMaterials(IReplacementMaterialsGroupAsText result, string materialName, string materialUID)
		{
			// Null or empty names are never reported.
			if (string.IsNullOrEmpty(materialName))
			{
				return;
			}

			// Either lookup returning null is enough to report the material.
			if (_hardwareMaterials.TryGetMaterialByUID(materialUID) != null && _hardwareMaterials.GetMaterialByName(materialName) != null)
			{
				return;
			}

			result.AddHardwareMaterial(new MaterialLookup(materialName, materialUID));
		}
	}
}
