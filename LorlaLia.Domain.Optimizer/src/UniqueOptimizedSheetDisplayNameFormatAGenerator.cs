/*
 * Produces a display name for an optimized sheet: the material name, then its length and width in
 * parentheses, as "Name (length - width)". Each dimension is turned into text by the injected
 * measurement converter.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;


namespace LorlaLia.Domain.Optimizer
{
    public class UniqueOptimizedSheetDisplayNameFormatAGenerator : IUniqueOptimizedSheetDisplayNameFormatAGenerator, IUniqueOptimizedSheetDisplayNameGenerator
    {
        readonly IMaterials<ISheetMaterial> _MaterialsGroup;
        readonly IConvertMeasurementToText _ConvertMeasurementToText;


        public UniqueOptimizedSheetDisplayNameFormatAGenerator(IMaterials<ISheetMaterial> sheetMaterials, IConvertMeasurementToText convertMeasurementToText)
        {
            _ConvertMeasurementToText = convertMeasurementToText;
            _MaterialsGroup           = sheetMaterials;
        }


        public string Generate(IUniqueOptimizedSheet optimizedSheet)
        {
            var material = GetMaterial(optimizedSheet).Name;
            var baseLength = _ConvertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Length);
            var baseWidth  = _ConvertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Width);

            return string.Format("{0} ({1} - {2})", material, baseLength, baseWidth);
        }


        /// <summary>
        /// The sheet carries only a material UID, so the material is resolved from the injected
        /// sheet material collection. A null lookup result would throw when Generate reads Name.
        /// </summary>
        private ISheetMaterial GetMaterial(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            return _MaterialsGroup.GetMaterialByUID(uniqueOptimizedSheet.Material.MaterialUid);
        }
    }
}
