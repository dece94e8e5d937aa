/*
 * Draws a panel's two dimension labels: the panel width centred along its top edge and the panel
 * height centred along its left side, as text formatted by the injected measurement converter. The
 * public entry builds offsets and scaled edging thicknesses from the caller's values.
 * ProcessDimensions then runs, for each label in turn, the settings flag, then the fit check, then
 * the draw. Both the fit checks and the drawing read scale, line-thickness scale, line placement
 * and orientation from the renderer's OptimizationRenderSettings, so those settings must be in
 * place before a call.
 */
using System;
using System.Windows.Media;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using RenderOrientation = LorlaLia.OptimizationRender.Interfaces.RenderOrientation;

namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Holds no per-panel state: each call works only from its arguments and the two injected
    /// services, so one instance can draw any number of panels.
    /// </summary>
    public class SheetPanelDimensionRenderer
    {
        /// <summary>
        /// Turns base measurements into label strings, both for drawing and for measuring text size
        /// in the fit checks.
        /// </summary>
        private readonly IConvertMeasurementToText            convertMeasurementToText;
        /// <summary>
        /// Supplies the render settings, the text measurement and DrawLabel; every position
        /// computed here is handed to it.
        /// </summary>
        private readonly IBaseRenderer                        renderer;
        public SheetPanelDimensionRenderer(IConvertMeasurementToText convertMeasurementToText, IBaseRenderer renderer)
        {
            this.convertMeasurementToText = convertMeasurementToText;
            this.renderer = renderer;
        }

        /// <summary>
        /// Public entry point that only forwards its arguments unchanged to
        /// PrivateDrawPanelOutsideDimensions.
        /// </summary>
        public void DrawPanelOutsideDimensions(IOptimizedPanel panel, double edgingLineThickness, double edgingOffset, string optimizedPieceSymbol, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            PrivateDrawPanelOutsideDimensions(panel, edgingLineThickness, edgingOffset, optimizedPieceSymbol, optimizationRenderSettingsGeneral);
        }
        /// <summary>
        /// The top and side labels are decided independently, so a panel may get one label, both or
        /// neither. Arguments are passed on by position: DrawFormattedDimensionTop receives
        /// edgingOffsetTop in its lineThicknessPiece parameter and lineThicknessTop in its
        /// sideEdgingWidth parameter, and the side call does the same with its own values.
        /// </summary>
        private void ProcessDimensions(IOptimizedPanel panel
                                             , double  lineThicknessTop
                                             , double  edgingOffsetTop
                                             , double  edgingOffset
                                             , double  lineThicknessSide
                                             , double  edgingOffsetSide
                                             , string  optimizedPieceSymbol
                                             , IOptimizationRenderSettingsGeneral     optimizationRenderSettingsGeneral
                                      )
        {
            if(optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionTop)
            {
                // The shared edgingOffset lands in the check's lineThicknessPiece parameter, and
                // edgingOffsetTop lands in its edgingOffset parameter.
                if(DimensionCanBeDrawnTop(panel, lineThicknessTop, edgingOffsetTop, edgingOffset, optimizationRenderSettingsGeneral, optimizedPieceSymbol))
                {
                    DrawFormattedDimensionTop(panel, edgingOffsetTop, lineThicknessTop, optimizationRenderSettingsGeneral);
                }
            }
            if(optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionSide)
            {
                if(DimensionCanBeDrawnSide(panel, lineThicknessSide, edgingOffsetSide, edgingOffset, optimizationRenderSettingsGeneral, optimizedPieceSymbol))
                {
                    DrawFormattedDimensionSide(panel, edgingOffsetSide, lineThicknessSide, optimizationRenderSettingsGeneral);
                }
            }
        }

        /// <summary>
        /// Both offsets start from a fixed 10 and add the caller's edgingOffset, and both
        /// thicknesses are the edging thickness times LineThicknessScale. For example, edgingOffset
        /// 5, thickness 2 and scale 1.5 give offsets of 15 and thicknesses of 3 for top and side
        /// alike.
        /// </summary>
        private void PrivateDrawPanelOutsideDimensions(IOptimizedPanel panel, double edgingLineThickness, double edgingOffset, string optimizedPieceSymbol, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            double lineThicknessPiece = 10;
            double sideEdgingWidth = 10;

            sideEdgingWidth += edgingOffset;
            double lineThicknessTop = edgingLineThickness * renderer.OptimizationRenderSettings.LineThicknessScale;

            lineThicknessPiece += edgingOffset;
            double lineThicknessSide = edgingLineThickness * renderer.OptimizationRenderSettings.LineThicknessScale;
            // Argument order matters: sideEdgingWidth becomes the top offset and
            // lineThicknessPiece becomes the side offset, while the raw edgingOffset is kept for
            // the fit checks.
            ProcessDimensions(panel, lineThicknessTop, sideEdgingWidth, edgingOffset, lineThicknessSide, lineThicknessPiece, optimizedPieceSymbol, optimizationRenderSettingsGeneral);
        }

        /// <summary>
        /// Anchors the width text at the panel's horizontal centre, pushed down from its top edge
        /// by the offset; for Left 100, Width 600, Top 50 and an offset of 15, the anchor is (400,
        /// 65).
        /// </summary>
        private void DrawFormattedDimensionTop(IOptimizedPanel panel, double lineThicknessPiece, double sideEdgingWidth, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            string lengthText = convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Width);

            // The extra shift is the scaled piece line thickness as reduced by line placement,
            // plus the edging thickness passed in; it goes to DrawLabel as a purely vertical
            // offset.
            double lineThicknessTop = CalculateEdgingOffsetUsingLinePlacement(optimizationRenderSettingsGeneral.LineThicknessPiece * renderer.OptimizationRenderSettings.LineThicknessScale, renderer.OptimizationRenderSettings.LinePlacement) + sideEdgingWidth;

            const int divideby2 = 2;
            double  centrePoint_x = panel.Position.Left + panel.Position.Width / divideby2;
            double  centrePoint_y = panel.Position.Top  + lineThicknessPiece;
            renderer.DrawLabel(new RenderPoint(centrePoint_x, centrePoint_y)
                                    , new RenderPoint(0, lineThicknessTop)
                                    , lengthText
                                    , optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop
                                    , RenderOrientation.Horizontal
                                    , RenderTextHorizontalBehavior.Centered
                                    , RenderTextVerticalBehavior.Top
                                    , ColourExtensionMethods.ColourFromHex(optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionTop, Colors.Black));
        }

        /// <summary>
        /// Mirror of the top label: the height text sits at the panel's vertical centre, pushed
        /// right from its left edge by the offset, and is drawn with vertical orientation.
        /// </summary>
        private void DrawFormattedDimensionSide(IOptimizedPanel panel, double lineThicknessPiece, double sideEdgingWidth, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            string widthText = convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);

            // This is the same shift as for the top label, but it is given to DrawLabel as a
            // purely horizontal offset.
            double lineThicknessSide = CalculateEdgingOffsetUsingLinePlacement(optimizationRenderSettingsGeneral.LineThicknessPiece * renderer.OptimizationRenderSettings.LineThicknessScale, renderer.OptimizationRenderSettings.LinePlacement) + sideEdgingWidth;

            const int divideby2 = 2;
            double  centrePoint_x = panel.Position.Left + lineThicknessPiece;
            double  centrePoint_y = panel.Position.Top  + panel.Position.Height / divideby2;
            // Vertical text behaviour follows the renderer's orientation: Top when that
            // orientation is Vertical, and Bottom for any other value.
            renderer.DrawLabel(new RenderPoint(centrePoint_x, centrePoint_y)
                                    , new RenderPoint(lineThicknessSide, 0)
                                    , widthText
                                    , optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide
                                    , RenderOrientation.Vertical
                                    , RenderTextHorizontalBehavior.Centered
                                    , renderer.OptimizationRenderSettings.Orientation == RenderOrientation.Vertical ? RenderTextVerticalBehavior.Top : RenderTextVerticalBehavior.Bottom
                                    , ColourExtensionMethods.ColourFromHex(optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionSide, Colors.Black));
        }

        /// <summary>
        /// Maps line placement to the part of a thickness that is added to a label's offset: all of
        /// it for Outside, half for Middle, none for Inside. A thickness of 4 therefore gives 4, 2
        /// and 0, and any other placement value also gives 0.
        /// </summary>
        private double CalculateEdgingOffsetUsingLinePlacement(double edgingLineThickness, RenderLinePlacement renderLinePlacement)
        {
            if(renderLinePlacement == RenderLinePlacement.Outside)
            {
                return edgingLineThickness;
            }
            if(renderLinePlacement == RenderLinePlacement.Middle)
            {
                return edgingLineThickness / 2;
            }
            if(renderLinePlacement == RenderLinePlacement.Inside)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Returns true at once unless HideDimensionsThatCanNotFitWithinThePanel is set; only then
        /// is the room inside the panel measured.
        /// </summary>
        private bool DimensionCanBeDrawnTop(IOptimizedPanel panel, double edgingLineThickness, double edgingOffset, double lineThicknessPiece, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string optimizedPieceSymbol)
        {
            if(!optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel)
            {
                return true;
            }
            double actualLineThicknessPiece = lineThicknessPiece                                           * renderer.OptimizationRenderSettings.Scale;
            double actualEdgingOffset       = edgingOffset                                                 * renderer.OptimizationRenderSettings.Scale;
            double actualHeight             = panel.Position.Height                                        * renderer.OptimizationRenderSettings.Scale;
            double actualWidth              = panel.Position.Width                                         * renderer.OptimizationRenderSettings.Scale;
            double pieceLabelHeight         = renderer.GetTextHeight(optimizedPieceSymbol, (double)optimizationRenderSettingsGeneral.FontSizeLabelPiece);
            // Vertical room is half the scaled height, less half the piece symbol's text height,
            // less the edging thickness (which is not multiplied by Scale), less the scaled
            // offset.
            double dimensionHeight          = actualHeight / 2 - pieceLabelHeight / 2 - edgingLineThickness - actualEdgingOffset;
            // Both Math.Min arguments are the same expression, so this is simply half the scaled
            // width less the scaled lineThicknessPiece.
            double dimensionWidth           = Math.Min(actualWidth / 2 - actualLineThicknessPiece * 1, actualWidth / 2 - actualLineThicknessPiece * 1);
            // Text height is measured on the formatted panel height and the width test uses the
            // formatted panel width, both at the top label's font size.
            string lengthText               = convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);
            double textHeight               = renderer.GetTextHeight(lengthText, (double)optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop);
            string widthText                = convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Width);
            // Only half the text width is compared because the label is drawn centred, so each
            // half must fit in half the panel width.
            double textWidth                = renderer.GetTextWidth(widthText, (double)optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop) / 2;
            // Example with Scale 1: height 300, width 600, symbol height 20, thickness 3, offset
            // 15 and lineThicknessPiece 5 give room of 122 by 295, so a 12-high label whose
            // half-width is 40 fits.
            return dimensionHeight >= textHeight && dimensionWidth >= textWidth;
        }
        /// <summary>
        /// Same test turned on its side for the vertical label. Horizontal room loses half the
        /// symbol's text width plus the edging thickness and the scaled offset, and vertical room
        /// is half the scaled height less the scaled lineThicknessPiece. The label's text height is
        /// compared with the horizontal room, and half its text width with the vertical room.
        /// </summary>
        private bool DimensionCanBeDrawnSide(IOptimizedPanel panel, double edgingLineThickness, double edgingOffset, double lineThicknessPiece, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral, string optimizedPieceSymbol)
        {
            if(!optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel)
            {
                return true;
            }

            double actualLineThicknessPiece = lineThicknessPiece                                            * renderer.OptimizationRenderSettings.Scale;
            double actualEdgingOffset       = edgingOffset                                                  * renderer.OptimizationRenderSettings.Scale;
            double actualHeight             = panel.Position.Height                                         * renderer.OptimizationRenderSettings.Scale;
            double actualWidth              = panel.Position.Width                                          * renderer.OptimizationRenderSettings.Scale;
            double pieceLabelWidth          = renderer.GetTextWidth(optimizedPieceSymbol, (double)optimizationRenderSettingsGeneral.FontSizeLabelPiece);
            double dimensionWidth           = actualWidth / 2 - pieceLabelWidth / 2 - edgingLineThickness - actualEdgingOffset;
            double dimensionHeight          = Math.Min(actualHeight / 2 - actualLineThicknessPiece * 1, actualHeight / 2 - actualLineThicknessPiece * 1);
            string lengthText = convertMeasurementToText.ConvertBaseMeasureToString(panel.Position.Height);
            double textHeight               = renderer.GetTextHeight(lengthText, (double)optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide);
            double textWidth                = renderer.GetTextWidth(lengthText, (double)optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide) / 2;
            return dimensionHeight >= textWidth && dimensionWidth >= textHeight;
        }
    }
}
