/*
 * Works out how much of a sheet is usable for a panel. First the sheet's trims are taken off,
 * then, if the panel includes edging thickness, its two edge thicknesses. Trims come from the
 * sheet material only when the business edition is active and the material overrides the global
 * trim. Otherwise the optimizer settings apply.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class SheetServices : ISheetServices
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public SheetServices(ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// Example: a sheet 1220 wide with left and right trims of 10 gives 1200, and with included
        /// edge thicknesses of 2 and 1 gives 1197. Nothing clamps the result, so large trims can
        /// make it zero or negative.
        /// </summary>
        public double GetWidthAdjustedForTrimAndEdging(PanelInputItem panelInputItem, ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer)
        {
            var widthAfterTrim = GetAdjustedWidthForTrimming(sheetMaterial, settingsOptimizer);
            return GetAdjustedWidthForEdging(panelInputItem, widthAfterTrim);
        }

        public double GetLengthAdjustedForTrimAndEdging(PanelInputItem panelInputItem, ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer)
        {
            var heightAfterTrim = GetAdjustedLengthForTrimming(sheetMaterial, settingsOptimizer);
            return GetAdjustedLengthForEdging(panelInputItem, heightAfterTrim);
        }

        private double GetAdjustedWidthForEdging(PanelInputItem piece, double width)
        {
            if (piece.IncludeEdgingThickness)
            {
                return width - piece.EdgeLength1MaterialThickness - piece.EdgeLength2MaterialThickness;
            }
            return width;
          }

        /// <summary>
        /// Length is reduced by the EdgeWidth1 and EdgeWidth2 thicknesses, as width is by the
        /// length edges.
        /// </summary>
        private double GetAdjustedLengthForEdging(PanelInputItem piece, double length)
        {
            if (piece.IncludeEdgingThickness)
            {
                return length - piece.EdgeWidth1MaterialThickness - piece.EdgeWidth2MaterialThickness;
            }
            return length;
        }

        private double GetAdjustedWidthForTrimming(ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer)
        {
            // Both conditions must hold; without the business edition a material's own trim values
            // are ignored.
            var useMaterialTrim = _lorlaLiaEnvironment.IsBusinessEditionActive && sheetMaterial.OverrideGlobalSheetTrim;

            var trim_left = useMaterialTrim ? sheetMaterial.SheetTrimLeft : settingsOptimizer.SheetTrimLeft;
            var trim_right = useMaterialTrim ? sheetMaterial.SheetTrimRight : settingsOptimizer.SheetTrimRight;
            return sheetMaterial.Size.Width - (trim_left + trim_right);
        }

        private double GetAdjustedLengthForTrimming(ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer)
        {
            var useMaterialTrim = _lorlaLiaEnvironment.IsBusinessEditionActive && sheetMaterial.OverrideGlobalSheetTrim;

            var trim_bottom = useMaterialTrim ? sheetMaterial.SheetTrimBottom : settingsOptimizer.SheetTrimBottom;
            var trim_top = useMaterialTrim ? sheetMaterial.SheetTrimTop : settingsOptimizer.SheetTrimTop;
            return sheetMaterial.Size.Length - (trim_bottom + trim_top);
        }
    }
}
