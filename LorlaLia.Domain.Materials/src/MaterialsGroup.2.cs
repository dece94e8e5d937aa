/*
 * Bundles three typed material collections, for sheets, edging and hardware, into one object
 * exposed through IMaterialsGroup, with each set once at construction.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialsGroup : IMaterialsGroup
    {
        /// <summary>
        /// Each parameter has a distinct generic type, so passing collections in the wrong order
        /// fails to compile instead of mismatching categories.
        /// </summary>
        public MaterialsGroup(
            IMaterials<ISheetMaterial> sheetMaterials, 
            IMaterials<IEdgingMaterial> edgingMaterials, 
            IMaterials<IHardwareMaterial> hardwareMaterials)
        {
            Sheets = sheetMaterials;
            Edging = edgingMaterials;
            Hardware = hardwareMaterials;
        }

        public IMaterials<IEdgingMaterial> Edging { get; private set; }

        public IMaterials<ISheetMaterial> Sheets { get; private set; }

        public IMaterials<IHardwareMaterial> Hardware { get; private set; }
    }
}
