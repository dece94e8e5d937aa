/*
 * Adds a sheet material to the caller's group when the sheet library cannot find it by both UID
 * and name; unlike edging, no placeholder name is excluded.
 */
namespace LorlaLia.Domain.Materials
{
	using LorlaLia.Domain.Materials.Interfaces;

	public class MissingSheetMaterialsIdentifier : IMissingSheetMaterialsIdentifier
	{
		private readonly IMaterials<ISheetMaterial> _sheetMaterials;

		public MissingSheetMaterialsIdentifier(IMaterials<ISheetMaterial> sheetMaterials)
		{
			this._sheetMaterials = sheetMaterials;
		}

		public void GetMissingSheetMaterials(IReplacementMaterialsGroupAsText result, string materialName, string materialUID)
		{
			if (string.IsNullOrEmpty(materialName))
			{
				return;
			}

			// Present only when both the UID and the name resolve.
			if (_sheetMaterials.TryGetMaterialByUID(materialUID) != null && _sheetMaterials.GetMaterialByName(materialName) != null)
			{
				return;
			}

			result.AddSheetMaterial(new MaterialLookup(materialName, materialUID));
		}
	}
}
