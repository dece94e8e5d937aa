/*
 * Builds a display name for a unique sheet from the material name, length, width and thickness,
 * joined by an "x"-separated template. The material name and thickness come from the sheet
 * material looked up by the sheet's MaterialUid. Length and width come from the sheet's own size
 * and are turned into text by the injected measurement converter.
 */
using JetBrains.Annotations;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    [UsedImplicitly]
    public class UniqueOptimizedSheetDisplayNameFormatBGenerator : IUniqueOptimizedSheetDisplayNameFormatBGenerator, IUniqueOptimizedSheetDisplayNameGenerator
    {
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public UniqueOptimizedSheetDisplayNameFormatBGenerator(IMaterials<ISheetMaterial> sheetMaterials, IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
            _sheetMaterials = sheetMaterials;
        }


        public string Generate(IUniqueOptimizedSheet optimizedSheet)
        {
            string name = LinkedMaterial(optimizedSheet).Name;
            string length = _convertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Length);
            string width = _convertMeasurementToText.ConvertBaseMeasureToString(optimizedSheet.Size.Width);
            // Thickness is read from the material catalogue entry, not from the sheet size, so it
            // shows the catalogue's own thickness text.
            string thickness = _sheetMaterials.GetMaterialByUID(optimizedSheet.Material.MaterialUid).ThicknessString;
           return ("{0} {1} x {2} x {3}").Inject(new object[] { name, length, width, thickness });
        }

        private ISheetMaterial LinkedMaterial(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            return _sheetMaterials.GetMaterialByUID(uniqueOptimizedSheet.Material.MaterialUid);
        }
    }
}
