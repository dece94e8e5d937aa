/*
 * Draws one optimized sheet. The outline rectangle is drawn through the renderer with
 * LinePlacement forced to Outside, then the original placement is restored. Optional labels
 * follow: the width centred above the sheet and the height beside it. The labels read the injected
 * settings instances. Their offsets add the scaled sheet line thickness, measured as an outside
 * stroke, so the text clears the outline.
 */
using System.Windows.Media;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetRender
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// This settings object is changed in place: Draw overwrites its LinePlacement temporarily.
        /// </summary>
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly IBaseRenderer _renderer;
        private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
        private readonly RenderRectFactory _renderRectFactory;

        public SheetRender(IConvertMeasurementToText convertMeasurementToText,
            IOptimizationRenderSettings optimizationRenderSettings, IBaseRenderer renderer,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, RenderRectFactory renderRectFactory)
        {
            _convertMeasurementToText = convertMeasurementToText;
            _optimizationRenderSettings = optimizationRenderSettings;
            _renderer = renderer;
            _optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneral;
            _renderRectFactory = renderRectFactory;
        }

        private void RenderSheetDimensionTop(IUniqueOptimizedSheet sheet)
        {
            string text = _convertMeasurementToText.ConvertBaseMeasureToString(sheet.Position.Width);
            // A negative Y offset moves the label upward by the full scaled sheet stroke plus the
            // configured top offset. For example, thickness 2, scale 1.5 and offset 10 give ry =
            // -3 - 10 = -13.
            double ry = -GetSheetAdjustment(_optimizationRenderSettingsGeneral.LineThicknessSheet*
                                            _optimizationRenderSettings.LineThicknessScale,
                            RenderLinePlacement.Outside) -
                        _optimizationRenderSettings.SheetTopDinemsionOffset;
            // The anchor is the midpoint of the sheet's top edge, so GrowEquallyLeftAndRight
            // centres the text over the sheet.
            double left = sheet.Position.Left + sheet.Position.Width/2;
            double top = sheet.Position.Top;
            _renderer.DrawLabel(new RenderPoint(left, top), new RenderPoint(0, ry), text,
                _optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionTop,
                RenderOrientation.Horizontal, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                RenderTextVerticalBehavior.GrowUp,
                _optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionTop.ColourFromHex(
                    Colors.Black));
        }

        private void RenderSheetDimensionSide(IUniqueOptimizedSheet sheet)
        {
            string text = _convertMeasurementToText.ConvertBaseMeasureToString(sheet.Position.Height);
            double rx = GetSheetAdjustment(_optimizationRenderSettingsGeneral.LineThicknessSheet*
                                           _optimizationRenderSettings.LineThicknessScale,
                RenderLinePlacement.Outside);
            // In vertical orientation the label sits left of the sheet, so the offset is negative;
            // in horizontal orientation it sits to the right. A stroke extent of 3 with side
            // offset 8 gives -11 (vertical) or +11 (horizontal).
            rx = rx*(_optimizationRenderSettings.Orientation == RenderOrientation.Vertical ? -1 : +1);
            rx += _optimizationRenderSettings.Orientation == RenderOrientation.Vertical
                ? -_renderer.SheetSideDimensionOffset
                : _renderer.SheetSideDimensionOffset;
            // The anchor is the left edge when vertical and the right edge when horizontal, at the
            // sheet's vertical midpoint.
            double left = sheet.Position.Left +
                          (_optimizationRenderSettings.Orientation == RenderOrientation.Vertical
                              ? 0
                              : sheet.Position.Width);
            double top = sheet.Position.Top + sheet.Position.Height/2;
            _renderer.DrawLabel(new RenderPoint(left, top), new RenderPoint(rx, 0), text,
                _optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionSide,
                RenderOrientation.Vertical, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                RenderTextVerticalBehavior.GrowUp,
                _optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionSide.ColourFromHex(
                    Colors.Black));
        }

        /// <summary>
        /// The display flags come from the parameter, while the label helpers read fonts, colours
        /// and thickness from the injected general settings field.
        /// </summary>
        public void Draw(IUniqueOptimizedSheet sheet, SheetRenderSettings sheetRenderSettings,
            IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            var linePlacement = _optimizationRenderSettings.LinePlacement; //store original value
            // The outline always uses Outside placement, whatever the user chose. The label
            // offsets also assume Outside when computing the stroke extent.
            _optimizationRenderSettings.LinePlacement = RenderLinePlacement.Outside;
            _renderer.DrawContainerRectangle(
                _renderRectFactory.Create(sheet.Position),
                sheetRenderSettings.RenderLine,
                sheetRenderSettings.FillColour); //RenderSheet
            // The restore happens before the labels are drawn, so later drawing sees the caller's
            // placement again.
            _optimizationRenderSettings.LinePlacement = linePlacement; //restore line placement
            if (optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionTop)
                RenderSheetDimensionTop(sheet);
            if (optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionSide)
                RenderSheetDimensionSide(sheet);
        }

        /// <summary>
        /// Returns how far a stroke of the given thickness extends beyond the geometric edge: 0 for
        /// Inside, half for Middle, the full thickness for Outside, and 0 for any other value.
        /// </summary>
        private double GetSheetAdjustment(double lineThickness, RenderLinePlacement linePlacement)
        {
            if (linePlacement == RenderLinePlacement.Inside)
            {
                return 0;
            }
            if (linePlacement == RenderLinePlacement.Middle)
            {
                return lineThickness/2;
            }
            if (linePlacement == RenderLinePlacement.Outside)
            {
                return lineThickness;
            }
            return 0;
        }
    }
}
