/*
 * Adds an edging material to the caller's group unless the edging library finds it by both UID and
 * name; empty names and the None placeholder are skipped.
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

			// A known UID with an unknown name still counts as missing.
			if (_edgingMaterials.TryGetMaterialByUID(materialUID) != null &&
				_edgingMaterials.GetMaterialByName(materialName) != null)
				return;
			if (materialName != Resources.None)
				result.AddEdgingMaterial(new MaterialLookup(materialName, materialUID));
			
		}
	}
}
