/*
 * Copies saved drawing preferences into a fresh render-settings object for printed or on-screen
 * cutting-layout diagrams. Two settings sources feed it. The render preferences supply line
 * thicknesses, colours, font sizes and visibility flags. The optimizer preferences supply the
 * piece symbol option and the blade width that becomes the cut-line thickness. Each Create method
 * reads the matching Print or Screen group, sets IsPrintSettings to tell the two results apart,
 * and returns the object as IOptimizationRenderSettingsGeneral. The factory keeps no state beyond
 * the two settings references, so preferences are read afresh on every call.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Infrastructure.OptimizationRenderSettings
{
    /// <summary>
    /// Both Create methods build their result the same way. They differ only in which preference
    /// group they read and the IsPrintSettings value they set. A property added to one method needs
    /// its counterpart in the other, or the two variants will drift apart.
    /// </summary>
    public class OptimizationRenderSettingsGeneralFactory
    {
        #region Fields (2) 

        /// <summary>
        /// Source of all colours, thicknesses, font sizes and display flags for both the print and
        /// the screen results.
        /// </summary>
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        /// <summary>
        /// Read only for the piece symbol options and BladeWidth, which are held with the optimizer
        /// preferences rather than the render ones.
        /// </summary>
        private readonly ISettingsOptimizer _settingsOptimizer;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Neither argument is checked here. Both are dereferenced on every Create call, so a null
        /// argument surfaces later as a NullReferenceException rather than at construction.
        /// </summary>
        public OptimizationRenderSettingsGeneralFactory(ISettingsOptimizationRender settingsOptimizationRender, ISettingsOptimizer settingsOptimizer )
        {
            _settingsOptimizationRender = settingsOptimizationRender;
            _settingsOptimizer = settingsOptimizer;
        }

        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (2) 

        public IOptimizationRenderSettingsGeneral CreatePrintSettings()
        {
            // Each call builds a separate instance, so a result handed out earlier is never
            // altered by a later call.
            var optimizationRenderSettingsGeneral = new OptimizationRenderSettingsGeneral();
            // Sheet, piece and edging outlines take their thickness straight from the print
            // preferences. The cut-line thickness is set separately from the blade width further
            // down.
            optimizationRenderSettingsGeneral.LineThicknessSheet = _settingsOptimizationRender.DrawingPrintLineThicknessSheet;
            optimizationRenderSettingsGeneral.LineThicknessPiece = _settingsOptimizationRender.DrawingPrintLineThicknessPiece;
            optimizationRenderSettingsGeneral.LineThicknessEdging = _settingsOptimizationRender.DrawingPrintLineThicknessEdging;
            // Font sizes are kept separately for the piece label and for the top and side
            // dimension labels of both sheets and pieces.
            optimizationRenderSettingsGeneral.FontSizeLabelPiece = _settingsOptimizationRender.DrawingPrintFontSizeLabelPiece;
            optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionTop = _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionSide = _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionSide;
            optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop = _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide = _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionSide;
            // Line, fill and font colours are copied exactly as stored, with no conversion or
            // defaulting.
            optimizationRenderSettingsGeneral.LineColourEdging = _settingsOptimizationRender.DrawingPrintLineColourEdging;
            optimizationRenderSettingsGeneral.LineColourGrooving = _settingsOptimizationRender.DrawingPrintLineColourGrooving;
            optimizationRenderSettingsGeneral.LineColourHoles = _settingsOptimizationRender.DrawingPrintLineColourHoles;
            optimizationRenderSettingsGeneral.LineColourCut = _settingsOptimizationRender.DrawingPrintLineColourCut;
            optimizationRenderSettingsGeneral.LineColourSheet = _settingsOptimizationRender.DrawingPrintLineColourSheet;
            optimizationRenderSettingsGeneral.LineColourPiece = _settingsOptimizationRender.DrawingPrintLineColourPiece;
            optimizationRenderSettingsGeneral.FillColourSheet = _settingsOptimizationRender.DrawingPrintFillColourSheet;
            optimizationRenderSettingsGeneral.FillColourPiece = _settingsOptimizationRender.DrawingPrintFillColourPiece;
            optimizationRenderSettingsGeneral.FontColourLabelPiece = _settingsOptimizationRender.DrawingPrintFontColourLabelPiece;
            optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionTop = _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionSide = _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionSide;
            optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionTop = _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionSide = _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionSide;
            // These flags switch individual layers of the drawing on or off: cut lines, groove
            // lines, holes, the piece label and each of the four dimension labels.
            optimizationRenderSettingsGeneral.DisplayCutLines = _settingsOptimizationRender.DrawingPrintDisplayCutLines;
            optimizationRenderSettingsGeneral.DisplayGrooveLines = _settingsOptimizationRender.DrawingPrintDisplayGrooveLines;
            optimizationRenderSettingsGeneral.DisplayHoles = _settingsOptimizationRender.DrawingPrintDisplayHoles;
            optimizationRenderSettingsGeneral.DisplayLabelPiece = _settingsOptimizationRender.DrawingPrintDisplayLabelPiece;
            optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionSide = _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide;
            optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionTop = _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionTop = _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionSide = _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide;
            // The source property is named DrawingPrintHideDimensionsThatCanNotFit, while the
            // target name adds WithinThePanel. The value is copied unchanged.
            optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel = _settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit;
            optimizationRenderSettingsGeneral.PanelLabelShouldFollowLongestSide = _settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide;
            // Unlike the other appearance values, the symbol option comes from the optimizer
            // preferences, so changing it there also changes printed drawings.
            optimizationRenderSettingsGeneral.PieceSymbolOption = _settingsOptimizer.DrawingPrintPieceSymbolOption;
            // The integer cast drops any fraction. A blade width of 3.8 draws a cut line of
            // thickness 3, and any width below 1 gives 0.
            optimizationRenderSettingsGeneral.LineThicknessCut = (int) _settingsOptimizer.BladeWidth;
            // Marks the result as the print variant, so code that receives only the interface can
            // tell which preference group it was built from.
            optimizationRenderSettingsGeneral.IsPrintSettings = true;
            return optimizationRenderSettingsGeneral;
        }

        /// <summary>
        /// Mirrors CreatePrintSettings step for step but reads the DrawingScreen properties
        /// instead. This lets the same layers, colours and sizes be tuned independently for display
        /// and for paper.
        /// </summary>
        public IOptimizationRenderSettingsGeneral CreateScreenSettings()
        {
            var optimizationRenderSettingsGeneral = new OptimizationRenderSettingsGeneral();
            optimizationRenderSettingsGeneral.LineThicknessSheet = _settingsOptimizationRender.DrawingScreenLineThicknessSheet;
            optimizationRenderSettingsGeneral.LineThicknessPiece = _settingsOptimizationRender.DrawingScreenLineThicknessPiece;
            optimizationRenderSettingsGeneral.LineThicknessEdging = _settingsOptimizationRender.DrawingScreenLineThicknessEdging;
            optimizationRenderSettingsGeneral.FontSizeLabelPiece = _settingsOptimizationRender.DrawingScreenFontSizeLabelPiece;
            optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionTop = _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.FontSizeLabelSheetDimensionSide = _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionSide;
            optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionTop = _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.FontSizeLabelPieceDimensionSide = _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionSide;
            optimizationRenderSettingsGeneral.LineColourEdging = _settingsOptimizationRender.DrawingScreenLineColourEdging;
            optimizationRenderSettingsGeneral.LineColourGrooving = _settingsOptimizationRender.DrawingScreenLineColourGrooving;
            optimizationRenderSettingsGeneral.LineColourHoles = _settingsOptimizationRender.DrawingScreenLineColourHoles;
            optimizationRenderSettingsGeneral.LineColourCut = _settingsOptimizationRender.DrawingScreenLineColourCut;
            optimizationRenderSettingsGeneral.LineColourSheet = _settingsOptimizationRender.DrawingScreenLineColourSheet;
            optimizationRenderSettingsGeneral.LineColourPiece = _settingsOptimizationRender.DrawingScreenLineColourPiece;
            optimizationRenderSettingsGeneral.FillColourSheet = _settingsOptimizationRender.DrawingScreenFillColourSheet;
            optimizationRenderSettingsGeneral.FillColourPiece = _settingsOptimizationRender.DrawingScreenFillColourPiece;
            optimizationRenderSettingsGeneral.FontColourLabelPiece = _settingsOptimizationRender.DrawingScreenFontColourLabelPiece;
            optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionTop = _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.FontColourLabelSheetDimensionSide = _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionSide;
            optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionTop = _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.FontColourLabelPieceDimensionSide = _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionSide;
            optimizationRenderSettingsGeneral.DisplayCutLines = _settingsOptimizationRender.DrawingScreenDisplayCutLines;
            optimizationRenderSettingsGeneral.DisplayGrooveLines = _settingsOptimizationRender.DrawingScreenDisplayGrooveLines;
            optimizationRenderSettingsGeneral.DisplayHoles = _settingsOptimizationRender.DrawingScreenDisplayHoles;
            optimizationRenderSettingsGeneral.DisplayLabelPiece = _settingsOptimizationRender.DrawingScreenDisplayLabelPiece;
            optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionSide = _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide;
            optimizationRenderSettingsGeneral.DisplayLabelPieceDimensionTop = _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop;
            optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionTop = _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop;
            optimizationRenderSettingsGeneral.DisplayLabelSheetDimensionSide = _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide;
            optimizationRenderSettingsGeneral.HideDimensionsThatCanNotFitWithinThePanel = _settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit;
            optimizationRenderSettingsGeneral.PanelLabelShouldFollowLongestSide = _settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide;
            // The screen symbol option is likewise read from the optimizer preferences, not the
            // render ones.
            optimizationRenderSettingsGeneral.PieceSymbolOption = _settingsOptimizer.DrawingScreenPieceSymbolOption;
            // Uses the same truncated blade width as the print variant, so cut-line thickness
            // never differs between screen and print.
            optimizationRenderSettingsGeneral.LineThicknessCut = (int)_settingsOptimizer.BladeWidth;
            // false marks this as the screen variant.
            optimizationRenderSettingsGeneral.IsPrintSettings = false;
            return optimizationRenderSettingsGeneral;
        }

        #endregion Methods 
    }
}
