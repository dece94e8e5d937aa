/*
 * Checks one sheet material reference against the sheet catalog and records it in the shared
 * result group unless both its UID and its name resolve there.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MissingSheetMaterialsIdentifier : IMissingSheetMaterialsIdentifier
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;

        public MissingSheetMaterialsIdentifier(IMaterials<ISheetMaterial> sheetMaterials)
        {
            _sheetMaterials = sheetMaterials;
        }

        public void GetMissingSheetMaterials(IReplacementMaterialsGroupAsText result, string materialName, string materialUID)
        {
            if (string.IsNullOrEmpty(materialName))
                return;

            // Both lookups must succeed; a name found under an unknown UID is still reported.
            if (_sheetMaterials.TryGetMaterialByUID(materialUID) != null && _sheetMaterials.GetMaterialByName(materialName) != null)
                return;

            result.AddSheetMaterial(new MaterialLookup(materialName, materialUID));
        }
    }
}
