/*
 * Bundles the sheet, edging and hardware material collections given to the constructor into one
 * object. Its properties expose those same instances and can only be set during construction.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialsGroup : IMaterialsGroup
    {
        public MaterialsGroup(IMaterials<ISheetMaterial> sheetMaterials, IMaterials<IEdgingMaterial> edgingMaterials, IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            Sheets = sheetMaterials;
            Edging = edgingMaterials;
            Hardware = hardwareMaterials;
        }

        public IMaterials<IEdgingMaterial> Edging { get; private set; }
        public IMaterials<ISheetMaterial> Sheets {get;private set;}
        public IMaterials<IHardwareMaterial> Hardware { get; private set; }
    }
}
