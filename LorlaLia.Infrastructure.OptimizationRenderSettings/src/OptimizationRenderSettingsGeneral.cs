/*
 * Stores rendering options as plain get/set properties over private backing fields, and turns the
 * stored hex colour strings and integer thicknesses into renderer objects on demand. The computed
 * members read the settings properties at call time, parse the colour text with the ColourFromHex
 * extension, and wrap each colour and thickness in a new RenderLine. Nothing is cached, so a
 * caller that changes a colour or thickness and then reads a render line sees the new value at
 * once. The only order needed is to set colours and thicknesses before reading the derived
 * members.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using System.Diagnostics;
using System.Windows.Media;

namespace LorlaLia.Infrastructure.OptimizationRenderSettings
{
    /// <summary>
    /// There is no constructor of its own, so a new instance starts with every thickness and font
    /// size at 0, every colour string null, every flag false and PieceSymbolOption at its enum
    /// default until a caller assigns them.
    /// </summary>
    public class OptimizationRenderSettingsGeneral : IOptimizationRenderSettingsGeneral
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so that variable windows show each setting
        /// once, through its property, rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _LineThicknessSheet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _LineThicknessPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _LineThicknessEdging;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FontSizeLabelPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FontSizeLabelSheetDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FontSizeLabelSheetDimensionSide;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FontSizeLabelPieceDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _FontSizeLabelPieceDimensionSide;
        /// <summary>
        /// Colour fields hold hexadecimal text rather than Color values, and that text is converted
        /// only when a derived member reads it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourEdging;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourGrooving;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourCut;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourHoles;
        /// <summary>
        /// Cut thickness sits among the colour fields, but it is an integer like the other
        /// thicknesses, and within this class it feeds only CutRenderLine.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _LineThicknessCut;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourSheet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _LineColourPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FillColourSheet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FillColourPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FontColourLabelPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FontColourLabelSheetDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FontColourLabelSheetDimensionSide;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FontColourLabelPieceDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _FontColourLabelPieceDimensionSide;
        /// <summary>
        /// The symbol option is stored as given, and nothing in this class acts on it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Core.Interfaces.DrawingPieceSymbolOption _PieceSymbolOption;
        /// <summary>
        /// Each Display flag reads false on a fresh instance until a caller sets it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayCutLines;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayGrooveLines;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayHoles;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayLabelPiece;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayLabelPieceDimensionSide;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayLabelPieceDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayLabelSheetDimensionTop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _DisplayLabelSheetDimensionSide;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _PanelLabelShouldFollowLongestSide;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _HideDimensionsThatCanNotFitWithinThePanel;
        /// <summary>
        /// The class stores this flag without reading it, so any difference between print and
        /// screen output is decided by the code that consumes these settings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _IsPrintSettings;

        /// <summary>
        /// Each render-line property builds a fresh RenderLine on every read from the current
        /// colour and thickness. Color is a struct and the thickness an int, so later changes to
        /// the settings do not reach a RenderLine already handed out.
        /// </summary>
        public IRenderLine EdgingRenderLine => new RenderLine(LineColourEdging.ColourFromHex(), LineThicknessEdging);
        public IRenderLine GroovingRenderLine => new RenderLine(LineColourGrooving.ColourFromHex(), LineThicknessEdging);
        public IRenderLine HoleRenderLine => new RenderLine(LineColourHoles.ColourFromHex(), LineThicknessEdging);

        public IRenderLine SheetRenderLine => new RenderLine(LineColourSheet.ColourFromHex(), LineThicknessSheet);

        /// <summary>
        /// With LineThicknessPiece at 3, a read returns a RenderLine of thickness 3. If it is then
        /// set to 5, the next read returns thickness 5 while the earlier object keeps 3.
        /// </summary>
        public IRenderLine PieceRenderLine => new RenderLine(LineColourPiece.ColourFromHex(), LineThicknessPiece);
        public IRenderLine CutRenderLine => new RenderLine(LineColourCut.ColourFromHex(), LineThicknessCut);
        /// <summary>
        /// Uses the ColourFromHex overload that takes a Color argument, passing Colors.White. The
        /// result is a Color struct returned by value, not a shared object.
        /// </summary>
        public Color PieceFillColor => FillColourPiece.ColourFromHex(Colors.White);
        public Color SheetFillColor => FillColourSheet.ColourFromHex(Colors.White);

        /// <summary>
        /// These properties are plain pass-throughs with no validation or change notification. A
        /// negative thickness, a zero font size or a null colour string is stored as given and only
        /// matters when a derived member or the renderer uses it.
        /// </summary>
        public int LineThicknessSheet { get => _LineThicknessSheet; set => _LineThicknessSheet = value; }
        public int LineThicknessPiece { get => _LineThicknessPiece; set => _LineThicknessPiece = value; }
        public int LineThicknessEdging { get => _LineThicknessEdging; set => _LineThicknessEdging = value; }
        public int FontSizeLabelPiece { get => _FontSizeLabelPiece; set => _FontSizeLabelPiece = value; }
        public int FontSizeLabelSheetDimensionTop { get => _FontSizeLabelSheetDimensionTop; set => _FontSizeLabelSheetDimensionTop = value; }
        public int FontSizeLabelSheetDimensionSide { get => _FontSizeLabelSheetDimensionSide; set => _FontSizeLabelSheetDimensionSide = value; }
        public int FontSizeLabelPieceDimensionTop { get => _FontSizeLabelPieceDimensionTop; set => _FontSizeLabelPieceDimensionTop = value; }
        public int FontSizeLabelPieceDimensionSide { get => _FontSizeLabelPieceDimensionSide; set => _FontSizeLabelPieceDimensionSide = value; }
        /// <summary>
        /// Colour setters accept any string without checks. How malformed text is treated is left
        /// to ColourFromHex when the matching render line or fill colour is next read.
        /// </summary>
        public string LineColourEdging { get => _LineColourEdging; set => _LineColourEdging = value; }
        public string LineColourGrooving { get => _LineColourGrooving; set => _LineColourGrooving = value; }
        public string LineColourCut { get => _LineColourCut; set => _LineColourCut = value; }
        public string LineColourHoles { get => _LineColourHoles; set => _LineColourHoles = value; }
        public int LineThicknessCut { get => _LineThicknessCut; set => _LineThicknessCut = value; }
        public string LineColourSheet { get => _LineColourSheet; set => _LineColourSheet = value; }
        public string LineColourPiece { get => _LineColourPiece; set => _LineColourPiece = value; }
        public string FillColourSheet { get => _FillColourSheet; set => _FillColourSheet = value; }
        public string FillColourPiece { get => _FillColourPiece; set => _FillColourPiece = value; }
        public string FontColourLabelPiece { get => _FontColourLabelPiece; set => _FontColourLabelPiece = value; }
        public string FontColourLabelSheetDimensionTop { get => _FontColourLabelSheetDimensionTop; set => _FontColourLabelSheetDimensionTop = value; }
        public string FontColourLabelSheetDimensionSide { get => _FontColourLabelSheetDimensionSide; set => _FontColourLabelSheetDimensionSide = value; }
        public string FontColourLabelPieceDimensionTop { get => _FontColourLabelPieceDimensionTop; set => _FontColourLabelPieceDimensionTop = value; }
        public string FontColourLabelPieceDimensionSide { get => _FontColourLabelPieceDimensionSide; set => _FontColourLabelPieceDimensionSide = value; }
        /// <summary>
        /// The enum value is stored without a range check, so a numeric value cast to the enum is
        /// kept even if no named member matches it.
        /// </summary>
        public Core.Interfaces.DrawingPieceSymbolOption PieceSymbolOption { get => _PieceSymbolOption; set => _PieceSymbolOption = value; }
        public bool DisplayCutLines { get => _DisplayCutLines; set => _DisplayCutLines = value; }
        public bool DisplayGrooveLines { get => _DisplayGrooveLines; set => _DisplayGrooveLines = value; }
        public bool DisplayHoles { get => _DisplayHoles; set => _DisplayHoles = value; }
        public bool DisplayLabelPiece { get => _DisplayLabelPiece; set => _DisplayLabelPiece = value; }
        public bool DisplayLabelPieceDimensionSide { get => _DisplayLabelPieceDimensionSide; set => _DisplayLabelPieceDimensionSide = value; }
        public bool DisplayLabelPieceDimensionTop { get => _DisplayLabelPieceDimensionTop; set => _DisplayLabelPieceDimensionTop = value; }
        public bool DisplayLabelSheetDimensionTop { get => _DisplayLabelSheetDimensionTop; set => _DisplayLabelSheetDimensionTop = value; }
        public bool DisplayLabelSheetDimensionSide { get => _DisplayLabelSheetDimensionSide; set => _DisplayLabelSheetDimensionSide = value; }
        /// <summary>
        /// These two layout flags are only stored. Label orientation and the hiding of dimensions
        /// are decided by whatever code reads them.
        /// </summary>
        public bool PanelLabelShouldFollowLongestSide { get => _PanelLabelShouldFollowLongestSide; set => _PanelLabelShouldFollowLongestSide = value; }
        public bool HideDimensionsThatCanNotFitWithinThePanel { get => _HideDimensionsThatCanNotFitWithinThePanel; set => _HideDimensionsThatCanNotFitWithinThePanel = value; }
        public bool IsPrintSettings { get => _IsPrintSettings; set => _IsPrintSettings = value; }
    }
}
