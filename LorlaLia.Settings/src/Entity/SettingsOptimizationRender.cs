/*
 * Holds the render settings for drawing a layout on screen and in print as a flat set of
 * read-write properties. Each option comes in a screen form and a print form, so the two outputs
 * can be styled independently. The constructor takes only the two piece-symbol options from the
 * given optimizer settings. Every other property keeps its type default (0, null or false) until a
 * caller assigns it, so callers should fill in the values they need before drawing.
 */
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using System;
using LorlaLia.Core.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsOptimizationRender : ISettingsOptimizationRender
    {
        /// <summary>
        /// The two symbol options are read once, here. Reassigning them on the optimizer later does
        /// not change this object's properties.
        /// </summary>
        public SettingsOptimizationRender(ISettingsOptimizer settingsOptimizer)
        {
            // The null check runs before any property is read, so a missing optimizer fails with a
            // named ArgumentNullException rather than a NullReferenceException.
            if (settingsOptimizer == null) throw new ArgumentNullException(nameof(settingsOptimizer));

            DrawingScreenPieceSymbolOption = settingsOptimizer.DrawingScreenPieceSymbolOption;
            DrawingPrintPieceSymbolOption = settingsOptimizer.DrawingPrintPieceSymbolOption;
        }


        /// <summary>
        /// The integer sizes and thicknesses are not range-checked, so zero or negative values are
        /// stored as given and left for the drawing code to handle.
        /// </summary>
        public int DrawingScreenLineThicknessSheet { get; set; }
        public int DrawingScreenLineThicknessPiece { get; set; }
        public int DrawingScreenLineThicknessEdging { get; set; }
        public int DrawingScreenFontSizeLabelPiece { get; set; }
        public int DrawingScreenFontSizeLabelSheetDimensionTop { get; set; }
        public int DrawingScreenFontSizeLabelSheetDimensionSide { get; set; }
        public int DrawingScreenFontSizeLabelPieceDimensionTop { get; set; }
        public int DrawingScreenFontSizeLabelPieceDimensionSide { get; set; }
        /// <summary>
        /// Colours are stored as plain strings with no format check here, and they stay null until
        /// set.
        /// </summary>
        public string DrawingScreenLineColourEdging { get; set; }
        public string DrawingScreenLineColourGrooving { get; set; }
        public string DrawingScreenLineColourHoles { get; set; }
       
        /// <summary>
        /// This flag is false by default, so dimensions that cannot fit are shown unless a caller
        /// turns it on.
        /// </summary>
        public bool DrawingScreenHideDimensionsThatCanNotFit { get; set; }

        /// <summary>
        /// These print colours sit among the screen properties, but declaration order has no
        /// effect: each property stands alone.
        /// </summary>
        public string DrawingPrintLineColourEdging { get; set; }
        public string DrawingPrintLineColourGrooving { get; set; }
        public string DrawingPrintLineColourHoles { get; set; }
        /// <summary>
        /// The cut-line colour and thickness are declared here as a screen and print pair for each.
        /// </summary>
        public string DrawingScreenLineColourCut { get; set; }
        public string DrawingPrintLineColourCut { get; set; }
        public int DrawingScreenLineThicknessCut { get; set; }
        public int DrawingPrintLineThicknessCut { get; set; }



        public string DrawingScreenLineColourSheet { get; set; }
        public string DrawingScreenLineColourPiece { get; set; }
        public string DrawingScreenFillColourSheet { get; set; }
        public string DrawingScreenFillColourPiece { get; set; }
        public string DrawingScreenFontColourLabelPiece { get; set; }
        public string DrawingScreenFontColourLabelSheetDimensionTop { get; set; }
        public string DrawingScreenFontColourLabelSheetDimensionSide { get; set; }
        public string DrawingScreenFontColourLabelPieceDimensionTop { get; set; }
        public string DrawingScreenFontColourLabelPieceDimensionSide { get; set; }
        /// <summary>
        /// The constructor sets this property, but a caller can still overwrite it through the
        /// public setter.
        /// </summary>
        public DrawingPieceSymbolOption DrawingScreenPieceSymbolOption { get; set; }
        /// <summary>
        /// All display toggles start false, so cut lines, grooves, holes and labels stay hidden
        /// until a caller enables them.
        /// </summary>
        public bool DrawingScreenDisplayCutLines { get; set; }
        public bool DrawingScreenDisplayGrooveLines { get; set; }
        public bool DrawingScreenDisplayHoles { get; set; }
        public bool DrawingScreenDisplayLabelPiece { get; set; }
        public bool DrawingScreenDisplayLabelSheetDimensionTop { get; set; }
        public bool DrawingScreenDisplayLabelSheetDimensionSide { get; set; }
        public bool DrawingScreenDisplayLabelPieceDimensionTop { get; set; }
        public bool DrawingScreenDisplayLabelPieceDimensionSide { get; set; }
        public bool DrawingScreenPanelLabelShouldFollowLongestSide { get; set; }

        /// <summary>
        /// The print group mirrors the screen group property for property, so a new option usually
        /// needs a matching member in each.
        /// </summary>
        public int DrawingPrintLineThicknessSheet { get; set; }
        public int DrawingPrintLineThicknessPiece { get; set; }
        public int DrawingPrintLineThicknessEdging { get; set; }
        public int DrawingPrintFontSizeLabelPiece { get; set; }
        public int DrawingPrintFontSizeLabelSheetDimensionTop { get; set; }
        public int DrawingPrintFontSizeLabelSheetDimensionSide { get; set; }
        public int DrawingPrintFontSizeLabelPieceDimensionTop { get; set; }
        public int DrawingPrintFontSizeLabelPieceDimensionSide { get; set; }
        public string DrawingPrintLineColourSheet { get; set; }
        public string DrawingPrintLineColourPiece { get; set; }
        public string DrawingPrintFillColourSheet { get; set; }
        public string DrawingPrintFillColourPiece { get; set; }
        public string DrawingPrintFontColourLabelPiece { get; set; }
        public string DrawingPrintFontColourLabelSheetDimensionTop { get; set; }
        public string DrawingPrintFontColourLabelSheetDimensionSide { get; set; }
        public string DrawingPrintFontColourLabelPieceDimensionTop { get; set; }
        public string DrawingPrintFontColourLabelPieceDimensionSide { get; set; }
        /// <summary>
        /// Like its screen counterpart, this is seeded by the constructor from the optimizer and
        /// can be replaced afterwards.
        /// </summary>
        public DrawingPieceSymbolOption DrawingPrintPieceSymbolOption { get; set; }
        public bool DrawingPrintDisplayCutLines { get; set; }
        public bool DrawingPrintDisplayGrooveLines { get; set; }
        public bool DrawingPrintDisplayHoles { get; set; }
        public bool DrawingPrintDisplayLabelPiece { get; set; }
        public bool DrawingPrintDisplayLabelSheetDimensionTop { get; set; }
        public bool DrawingPrintDisplayLabelSheetDimensionSide { get; set; }
        public bool DrawingPrintDisplayLabelPieceDimensionTop { get; set; }
        public bool DrawingPrintDisplayLabelPieceDimensionSide { get; set; }
        public bool DrawingPrintPanelLabelShouldFollowLongestSide { get; set; }
        /// <summary>
        /// This is the print counterpart of the screen flag above, and it is also false by default.
        /// </summary>
        public bool DrawingPrintHideDimensionsThatCanNotFit { get; set; }



    }
}
