/*
 * Holds the three per-category material factories, for sheets, edging and hardware, and hands them
 * out through read-only properties; it builds nothing itself. The factories arrive once through
 * the constructor and are kept in readonly fields, so what each property returns never changes
 * after construction.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialsGroupFactory : IMaterialsGroupFactory
    {
        /// <summary>
        /// Assigned only in the constructor, with no null checks, so a null factory is found only
        /// when a caller uses the matching property.
        /// </summary>
        private readonly IMaterialFactory<ISheetMaterial> sheetMaterialFactory;
        private readonly IMaterialFactory<IEdgingMaterial> edgingMaterialFactory;
        private readonly IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory;

        public MaterialsGroupFactory(
            IMaterialFactory<ISheetMaterial> sheetMaterialFactory,
            IMaterialFactory<IEdgingMaterial> edgingMaterialFactory,
            IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory)
        {
            this.sheetMaterialFactory = sheetMaterialFactory;
            this.edgingMaterialFactory = edgingMaterialFactory;
            this.hardwareMaterialFactory = hardwareMaterialFactory;
        }

        /// <summary>
        /// Returns the stored reference directly, so every caller shares the same factory instance.
        /// </summary>
        public IMaterialFactory<ISheetMaterial> SheetMaterialFactory
        {
            get { return sheetMaterialFactory; }
        }

        public IMaterialFactory<IEdgingMaterial> EdgingMaterialFactory
        {
            get { return edgingMaterialFactory; }
        }

        public IMaterialFactory<IHardwareMaterial> HardwareMaterialFactory
        {
            get { return hardwareMaterialFactory; }
        }
    }
}
