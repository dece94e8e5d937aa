/*
 * Turns an optimizer's result into drawing calls on an IElementRenderer. DrawSheetWithPieces draws
 * one sheet rectangle with its width and height labels, then loops over the sheet's placed pieces
 * and hands each to DrawPiece together with the job piece found by its external piece ID.
 * DrawPiece draws the piece outline, then runs fit tests at the renderer's current scale to decide
 * whether the edge banding lines, the centred symbol and the two size labels have room. Line
 * thicknesses, font sizes and hex colours are read once in the constructor from either the print
 * or the screen settings group. Banding dash patterns are given out per edging material on first
 * use and kept in a cache that lives as long as the renderer object, so one material keeps the
 * same dash on every sheet drawn by one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using LorlaLiaCommon.Collections;
using LorlaLiaCommon.Measurements;
using LorlaLiaCommon.Parsers.Colour;

using LorlaLiaDL;
using LorlaLiaDL.Interfaces;

using Optimize;

using LorlaLiaSettings;

namespace LorlaLia.Rendering
{
    /// <summary>
    /// Its styling is fixed at construction. The only state that changes between draw calls is the
    /// dash pattern cache and its rotation index, so the order in which materials are first drawn
    /// decides which dash each one gets.
    /// </summary>
    public class OptimizationRenderer
    {
        /// <summary>
        /// Uses the print settings only when the given renderer is a PdfElementRenderer and the
        /// screen settings for any other renderer. The renderer is stored and used by every draw
        /// and measuring call, so a null renderer fails at the first draw.
        /// </summary>
        public OptimizationRenderer(IElementRenderer Renderer)
		{
            ColorPieceRenderer = Renderer;
            
            // The as-cast also succeeds for types derived from PdfElementRenderer, so those count
            // as print output too.
            if (ColorPieceRenderer as LorlaLia.Rendering.PdfElementRenderer != null)
            {
                //print
                DefaultPieceLineThickness = Settings.DrawingPrintLineThicknessSheet;
                LinePieceLineThickness = Settings.DrawingPrintLineThicknessPiece;
                EdgingLineThickness = Settings.DrawingPrintLineThicknessEdging;

                PieceLabelFontSize = Settings.DrawingPrintFontSizeLabelPiece;

                SheetTopDimensionLabelFontSize = Settings.DrawingPrintFontSizeLabelSheetDimensionTop;
                SheetSideDimensionLabelFontSize = Settings.DrawingPrintFontSizeLabelSheetDimensionSide;
                PieceTopDimensionLabelFontSize = Settings.DrawingPrintFontSizeLabelPieceDimensionTop;
                PieceSideDimensionLabelFontSize = Settings.DrawingPrintFontSizeLabelPieceDimensionSide;

                SheetLineHexColour = Settings.DrawingPrintLineColourSheet;
                PieceLineHexColour = Settings.DrawingPrintLineColourPiece;

                SheetFillHexColour = Settings.DrawingPrintFillColourSheet;
                PieceFillHexColour = Settings.DrawingPrintFillColourPiece;

                PieceSymbolHexColor = Settings.DrawingPrintFontColourLabelPiece;

                SheetTopDimensionLabelHexColor = Settings.DrawingPrintFontColourLabelSheetDimensionTop;
                SheetSideDimensionLabelHexColor = Settings.DrawingPrintFontColourLabelSheetDimensionSide;
                PieceTopDimensionLabelHexColor = Settings.DrawingPrintFontColourLabelPieceDimensionTop;
                PieceSideDimensionLabelHexColor = Settings.DrawingPrintFontColourLabelPieceDimensionSide;

                // Stored in PieceSymbol, which GetOptimizedPieceSymbol compares with 0: 0 selects
                // alphabetic symbols and any other value numeric ones.
                PieceSymbol = Settings.DrawingPrintPieceSymbolOption;
            }
            else
            {
                // The screen branch sets the same fields as the print branch, one for one. A field
                // set in only one branch keeps its default of 0 or null when the other kind of
                // renderer is used.
                DefaultPieceLineThickness = Settings.DrawingScreenLineThicknessSheet;
                LinePieceLineThickness = Settings.DrawingScreenLineThicknessPiece;
                EdgingLineThickness = Settings.DrawingScreenLineThicknessEdging;

                PieceLabelFontSize = Settings.DrawingScreenFontSizeLabelPiece;

                SheetTopDimensionLabelFontSize = Settings.DrawingScreenFontSizeLabelSheetDimensionTop;
                SheetSideDimensionLabelFontSize = Settings.DrawingScreenFontSizeLabelSheetDimensionSide;
                PieceTopDimensionLabelFontSize = Settings.DrawingScreenFontSizeLabelPieceDimensionTop;
                PieceSideDimensionLabelFontSize = Settings.DrawingScreenFontSizeLabelPieceDimensionSide;

                SheetLineHexColour = Settings.DrawingScreenLineColourSheet;
                PieceLineHexColour = Settings.DrawingScreenLineColourPiece;

                SheetFillHexColour = Settings.DrawingScreenFillColourSheet;
                PieceFillHexColour = Settings.DrawingScreenFillColourPiece;

                PieceSymbolHexColor = Settings.DrawingScreenFontColourLabelPiece;

                SheetTopDimensionLabelHexColor = Settings.DrawingScreenFontColourLabelSheetDimensionTop;
                SheetSideDimensionLabelHexColor = Settings.DrawingScreenFontColourLabelSheetDimensionSide;
                PieceTopDimensionLabelHexColor = Settings.DrawingScreenFontColourLabelPieceDimensionTop;
                PieceSideDimensionLabelHexColor = Settings.DrawingScreenFontColourLabelPieceDimensionSide;

                PieceSymbol = Settings.DrawingScreenPieceSymbolOption;
            }
        }
        
        /// <summary>
        /// Index into DashPatterns.Current for the next edging material not yet in the cache. It
        /// only increases and is reset to 0 just before use once it reaches the pattern count.
        /// </summary>
        int CurrentDashPatternIndex;

        /// <summary>
        /// Receives every draw and text measuring call. Its Scale, LineThicknessScale,
        /// LinePlacement and Orientation properties feed the geometry and fit tests below.
        /// </summary>
        IElementRenderer ColorPieceRenderer;

        //sheet
        int DefaultPieceLineThickness;
        int SheetTopDimensionLabelFontSize, SheetSideDimensionLabelFontSize;
        /// <summary>
        /// Colours are kept as hex strings and parsed on each draw call through
        /// ColourParsers.ColourFromHex; the fallback colours, black or white, are given at the call
        /// sites.
        /// </summary>
        string SheetLineHexColour, SheetFillHexColour;
        string SheetTopDimensionLabelHexColor, SheetSideDimensionLabelHexColor;
        
        //piece
        int LinePieceLineThickness;
        /// <summary>
        /// Passed by DrawSheetWithPieces into DrawPiece, where a parameter of the same name hides
        /// this field.
        /// </summary>
        int EdgingLineThickness;
        int PieceLabelFontSize;
        int PieceTopDimensionLabelFontSize, PieceSideDimensionLabelFontSize;
        string PieceLineHexColour, PieceFillHexColour;
        string PieceSymbolHexColor;
        string PieceTopDimensionLabelHexColor, PieceSideDimensionLabelHexColor;
        
        int PieceSymbol; // 0 = alphabetic, =1 = numeric

        /// <summary>
        /// Maps an edging material UID to the dash pattern assigned to it. GetEdgingDashPattern
        /// fills it on demand and this class never removes entries.
        /// </summary>
        private Dictionary<string, IDashPattern> dashPatternCache = new Dictionary<string, IDashPattern>();
        /// <summary>
        /// Returns the live dictionary, not a copy, so entries a caller adds or changes are used by
        /// later edging lines.
        /// </summary>
        public Dictionary<string, IDashPattern> EdgingDashPatterns
        {
            get
            {
                return this.dashPatternCache;
            }
        }

        /// <summary>
        /// Writes the piece width centred across the piece, at OpposingLabelOffset below its top
        /// edge and growing downward. The out offset given to DrawLabel is the part of the piece
        /// outline that falls inside the piece plus OutOffset, so the text starts clear of the
        /// outline stroke and of any banding thickness handed in.
        /// </summary>
        private void DrawPieceWidthLabel(OptimizedPiece MyPiece, double OpposingLabelOffset, double OutOffset)
        {
            string MyPieceWidthString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Width);

            // Example: with LinePieceLineThickness 2, LineThicknessScale 1.5 and Middle placement,
            // the inside share is 3 / 2 = 1.5, so an OutOffset of 4 gives 5.5.
            double DoubleOutOffset = GetInsideLineThicknessOffset((double)LinePieceLineThickness * ColorPieceRenderer.LineThicknessScale, ColorPieceRenderer.LinePlacement) + OutOffset;

            double LabelContainerCenterPointX = MyPiece.Position.Left + MyPiece.Position.Width / 2.0;
            double LabelContainerCenterPointY = MyPiece.Position.Top + OpposingLabelOffset;

            ColorPieceRenderer.DrawLabel(LabelContainerCenterPointX, LabelContainerCenterPointY, 
                                            0, DoubleOutOffset, 
                                            MyPieceWidthString, 
                                            PieceTopDimensionLabelFontSize, 
                                            RenderOrientation.Horizontal,
                                            RenderTextHorizontalBehavior.GrowEquallyLeftAndRight, 
                                            RenderTextVerticalBehavior.GrowDown, 
                                            ColourParsers.ColourFromHex(PieceTopDimensionLabelHexColor, Colors.Black));
        }

        /// <summary>
        /// Height counterpart of DrawPieceWidthLabel: the text is centred on the piece's height at
        /// OpposingLabelOffset right of its left edge, and the combined offset is applied on the x
        /// axis instead of y.
        /// </summary>
        private void DrawPieceHeightLabel(OptimizedPiece MyPiece, double OpposingLabelOffset, double OutOffset)
        {
            string MyPieceHeightString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Height);
            double DoubleOutOffset = GetInsideLineThicknessOffset((double)LinePieceLineThickness * ColorPieceRenderer.LineThicknessScale, ColorPieceRenderer.LinePlacement) + OutOffset;

            double LabelContainerCenterPointX = MyPiece.Position.Left + OpposingLabelOffset;
            double LabelContainerCenterPointY = MyPiece.Position.Top + MyPiece.Position.Height / 2.0;

            // GrowDown is used only when the renderer's orientation is Horizontal and GrowUp for
            // any other, while the text itself is always requested as Horizontal.
            RenderTextVerticalBehavior VerticalBehavior = RenderTextVerticalBehavior.GrowUp;
            if (ColorPieceRenderer.Orientation == RenderOrientation.Horizontal)
            {
                VerticalBehavior = RenderTextVerticalBehavior.GrowDown;
            }

            ColorPieceRenderer.DrawLabel(LabelContainerCenterPointX, LabelContainerCenterPointY, 
                                            DoubleOutOffset, 0, 
                                            MyPieceHeightString, 
                                            PieceSideDimensionLabelFontSize, 
                                            RenderOrientation.Horizontal,
                                            RenderTextHorizontalBehavior.GrowEquallyLeftAndRight, 
                                            VerticalBehavior, 
                                            ColourParsers.ColourFromHex(PieceSideDimensionLabelHexColor, Colors.Black));
        }

        /// <summary>
        /// Centres the symbol from GetOptimizedPieceSymbol on the piece with no offset, growing
        /// equally in all directions. DrawPiece calls it only after the whole-piece fit test
        /// passes.
        /// </summary>
        private void DrawPieceSymbol(OptimizedPiece MyPiece, IPiece Piece)
        {
            double CenterPointX = MyPiece.Position.Left + MyPiece.Position.Width / 2;
            double CenterPointY = MyPiece.Position.Top + MyPiece.Position.Height / 2;

            ColorPieceRenderer.DrawLabel(CenterPointX, CenterPointY, 
                                        0, 0,
                                        this.GetOptimizedPieceSymbol(MyPiece),
                                        PieceLabelFontSize,
                                        RenderOrientation.Horizontal,
                                        RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                                        RenderTextVerticalBehavior.GrowEquallyUpAndDown,
                                        ColourParsers.ColourFromHex(PieceSymbolHexColor, Colors.Black));
        }

        /// <summary>
        /// Draws one line for each banded edge, inset by OutOffset from the piece outline, in the
        /// given colour and thickness with the dash pattern of that edge's material. When the piece
        /// is not rotated, length edges are the left and right sides and width edges the top and
        /// bottom; when IsRotated is set the pairs swap. An edge whose material UID equals
        /// EdgingMaterial.NoneMaterial.UID gets no line.
        /// </summary>
        private void DrawPieceEdging(OptimizedPiece MyPiece, IPiece Piece, Color LineColour, double LineThickness, double OutOffset)
        {
            // Length 1 edge: left side when not rotated, top side when rotated.
            if (Piece.EdgeLength1MaterialUID != EdgingMaterial.NoneMaterial.UID)
            {
                double PointMyPieceOneX = 0;
                double PointMyPieceOneY = 0;

                double PointMyPieceTwoX = 0;
                double PointMyPieceTwoY = 0;

                double PointMyPieceXOffset = 0;
                double PointMyPieceYOffset = 0;


                if (MyPiece.IsRotated)
                {
                    //horizontal line
                    PointMyPieceOneX = MyPiece.Position.Left;
                    PointMyPieceOneY = MyPiece.Position.Top + OutOffset;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width;
                    PointMyPieceTwoY = MyPiece.Position.Top + OutOffset;

                    PointMyPieceXOffset = 0;
                    // Half the thickness, scaled by LineThicknessScale, moves the line inward so
                    // the whole stroke lies on the piece side of the inset position. For example,
                    // thickness 4 at scale 1 shifts it by 2. The sign is positive on top and left
                    // edges and negative on bottom and right edges.
                    PointMyPieceYOffset = ((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                }
                else
                {
                    //vertical Line
                    PointMyPieceOneX = MyPiece.Position.Left + OutOffset;
                    PointMyPieceOneY = MyPiece.Position.Top;

                    PointMyPieceTwoX = MyPiece.Position.Left + OutOffset;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height;

                    PointMyPieceXOffset = ((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                    PointMyPieceYOffset = 0;
                }

                ColorPieceRenderer.DrawLine(PointMyPieceOneX, PointMyPieceOneY, 
                                                PointMyPieceTwoX, PointMyPieceTwoY, 
                                                PointMyPieceXOffset, PointMyPieceYOffset, 
                                                LineColour, 
                                                LineThickness, 
                                                GetEdgingDashPattern(Piece.EdgeLength1MaterialUID));
            }

            // Length 2 edge: right side when not rotated, bottom side when rotated. It mirrors
            // length 1, with the inset subtracted from the far edge.
            if (Piece.EdgeLength2MaterialUID != EdgingMaterial.NoneMaterial.UID)
            {
                double PointMyPieceOneX = 0;
                double PointMyPieceOneY = 0;

                double PointMyPieceTwoX = 0;
                double PointMyPieceTwoY = 0;

                double PointMyPieceXOffset = 0;
                double PointMyPieceYOffset = 0;

                if (MyPiece.IsRotated)
                {
                    //horizontal line bottom
                    PointMyPieceOneX = MyPiece.Position.Left;
                    PointMyPieceOneY = MyPiece.Position.Top + MyPiece.Position.Height - OutOffset;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height - OutOffset;

                    PointMyPieceXOffset = 0;
                    // Negative because this line sits on the bottom edge and has to move up into
                    // the piece.
                    PointMyPieceYOffset = -((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                }
                else
                {
                    //vertical line right
                    PointMyPieceOneX = MyPiece.Position.Left + MyPiece.Position.Width - OutOffset;
                    PointMyPieceOneY = MyPiece.Position.Top;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width - OutOffset;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height;

                    PointMyPieceXOffset = -((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                    PointMyPieceYOffset = 0;
                }

                ColorPieceRenderer.DrawLine(PointMyPieceOneX, PointMyPieceOneY, PointMyPieceTwoX, PointMyPieceTwoY, PointMyPieceXOffset, PointMyPieceYOffset, LineColour, LineThickness, GetEdgingDashPattern(Piece.EdgeLength2MaterialUID));
            }

            // Width 1 edge: top side when not rotated, right side when rotated.
            if (Piece.EdgeWidth1MaterialUID != EdgingMaterial.NoneMaterial.UID)
            {
                double PointMyPieceOneX = 0;
                double PointMyPieceOneY = 0;

                double PointMyPieceTwoX = 0;
                double PointMyPieceTwoY = 0;

                double PointMyPieceXOffset = 0;
                double PointMyPieceYOffset = 0;

                if (MyPiece.IsRotated)
                {
                    //vertical line right
                    PointMyPieceOneX = MyPiece.Position.Left + MyPiece.Position.Width - OutOffset;
                    PointMyPieceOneY = MyPiece.Position.Top;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width - OutOffset;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height;

                    // Negative shift because the line lies on the right edge and moves left into
                    // the piece.
                    PointMyPieceXOffset = -((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                    PointMyPieceYOffset = 0;
                }
                else
                {
                    //horizontal line top
                    PointMyPieceOneX = MyPiece.Position.Left;
                    PointMyPieceOneY = MyPiece.Position.Top + OutOffset;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width;
                    PointMyPieceTwoY = MyPiece.Position.Top + OutOffset;

                    PointMyPieceXOffset = 0;
                    PointMyPieceYOffset = ((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                }

                ColorPieceRenderer.DrawLine(PointMyPieceOneX, PointMyPieceOneY, PointMyPieceTwoX, PointMyPieceTwoY, PointMyPieceXOffset, PointMyPieceYOffset, LineColour, LineThickness, GetEdgingDashPattern(Piece.EdgeWidth1MaterialUID));
            }

            // Width 2 edge: bottom side when not rotated, left side when rotated. With length 1 on
            // top and length 2 on the bottom, the four edges of a rotated piece still map to four
            // different sides.
            if (Piece.EdgeWidth2MaterialUID != EdgingMaterial.NoneMaterial.UID)
            {
                double PointMyPieceOneX = 0;
                double PointMyPieceOneY = 0;

                double PointMyPieceTwoX = 0;
                double PointMyPieceTwoY = 0;

                double PointMyPieceXOffset = 0;
                double PointMyPieceYOffset = 0;

                if (MyPiece.IsRotated)
                {
                    //vertical line left
                    PointMyPieceOneX = MyPiece.Position.Left + OutOffset;
                    PointMyPieceOneY = MyPiece.Position.Top;

                    PointMyPieceTwoX = MyPiece.Position.Left + OutOffset;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height;

                    PointMyPieceXOffset = ((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                    PointMyPieceYOffset = 0;
                }
                else
                {
                    //horizontal line bottom
                    PointMyPieceOneX = MyPiece.Position.Left;
                    PointMyPieceOneY = MyPiece.Position.Top + MyPiece.Position.Height - OutOffset;

                    PointMyPieceTwoX = MyPiece.Position.Left + MyPiece.Position.Width;
                    PointMyPieceTwoY = MyPiece.Position.Top + MyPiece.Position.Height - OutOffset;

                    PointMyPieceXOffset = 0;
                    PointMyPieceYOffset = -((double)LineThickness * 0.5) * ColorPieceRenderer.LineThicknessScale;
                }

                ColorPieceRenderer.DrawLine(PointMyPieceOneX, PointMyPieceOneY, PointMyPieceTwoX, PointMyPieceTwoY, PointMyPieceXOffset, PointMyPieceYOffset, LineColour, LineThickness, GetEdgingDashPattern(Piece.EdgeWidth2MaterialUID));
            }
        }

        /// <summary>
        /// Draws one placed piece in a fixed order: outline with fill, banding lines, centre
        /// symbol, then the width and height labels. Each part after the rectangle is drawn only
        /// when its fit test passes at the renderer's scale, so a small piece may show only its
        /// rectangle. Position and rotation come from MyPiece; edging materials come from Piece.
        /// </summary>
        public void DrawPiece(OptimizedPiece MyPiece, IPiece Piece, Color LineColour, double LineThickness, double EdgingLineThickness, Color FillColour)
        {
            double PointMyPieceOneX = MyPiece.Position.Left;
            double PointMyPieceOneY = MyPiece.Position.Top;

            // Height is passed before width here, the same argument order DrawSheet uses.
            ColorPieceRenderer.DrawRectangle(PointMyPieceOneX, PointMyPieceOneY, 
                                             MyPiece.Position.Height, MyPiece.Position.Width, 
                                             LineColour, LineThickness, 
                                             FillColour); //line\

            //draw the symbol and edging
            double OuterPieceEdgeOffset = 20.0 + EdgingLineThickness;

            // The banding inset is a fixed 20 units plus the banding thickness, for example 23 for
            // a thickness of 3. The banding lines are drawn only if that inset, scaled, still
            // leaves room on every side of the centred symbol, and they are always black whatever
            // the piece colours.
            if (DoesPieceSymbolFitInsidePiece(MyPiece, OuterPieceEdgeOffset))
            {
                //outline it
                DrawPieceEdging(MyPiece, Piece, Colors.Black, EdgingLineThickness, OuterPieceEdgeOffset);
            }

            // The symbol only needs the whole scaled piece to be at least as tall and as wide as
            // its text.
            if (DoesPieceSymbolFitInsidePiece(MyPiece))
            {
                DrawPieceSymbol(MyPiece, Piece); //centre symbol     
            }

            //draw the dimensions
            double PieceTopDimensionLabelOffset = 10;
            // Both labels start 10 units in from their edge and move in by the full banding inset
            // when the edge they sit against is banded, so the text stays clear of the banding
            // line.
            double PieceSideDimensionLabelOffset = 10;

            // These carry the scaled banding thickness when the matching edge is banded. Each is
            // used both as the thickness term in a fit test and as the extra out offset of the
            // label it belongs to.
            double OppLabelOffsetForWidth = 0;
            double OppLabelOffsetForHeight = 0;

            // The edge under each label depends on rotation and follows the same edge-to-side
            // mapping as DrawPieceEdging. The top edge is width 1 when not rotated and length 1
            // when rotated; the left edge is length 1 when not rotated and width 2 when rotated.
            if (!MyPiece.IsRotated)
            {
                if (Piece.EdgeWidth1MaterialUID != EdgingMaterial.NoneMaterial.UID)
                {
                    PieceTopDimensionLabelOffset += OuterPieceEdgeOffset;
                    OppLabelOffsetForHeight = EdgingLineThickness * ColorPieceRenderer.LineThicknessScale;
                }
                if (Piece.EdgeLength1MaterialUID != EdgingMaterial.NoneMaterial.UID)
                {
                    PieceSideDimensionLabelOffset += OuterPieceEdgeOffset;
                    OppLabelOffsetForWidth = EdgingLineThickness * ColorPieceRenderer.LineThicknessScale;
                }
            }
            else
            {
                if (Piece.EdgeWidth2MaterialUID != EdgingMaterial.NoneMaterial.UID)
                {
                    PieceSideDimensionLabelOffset += OuterPieceEdgeOffset;
                    OppLabelOffsetForWidth = EdgingLineThickness * ColorPieceRenderer.LineThicknessScale;
                }
                if (Piece.EdgeLength1MaterialUID != EdgingMaterial.NoneMaterial.UID)
                {
                    PieceTopDimensionLabelOffset += OuterPieceEdgeOffset;
                    OppLabelOffsetForHeight = EdgingLineThickness * ColorPieceRenderer.LineThicknessScale;
                }
            }

            // The label drawn on top shows the piece width. This test checks room between the top
            // edge and the symbol and room across the piece.
            if (this.DoesHeightLabelFitInPieceBestOnTop(MyPiece, Piece, OppLabelOffsetForHeight, PieceTopDimensionLabelOffset, OuterPieceEdgeOffset))
            {
                this.DrawPieceWidthLabel(MyPiece, PieceTopDimensionLabelOffset, OppLabelOffsetForHeight); //width
            }

            // The label drawn at the side shows the piece height. This test checks room between
            // the left edge and the symbol and room along the side.
            if (this.DoesWidthLabelFitInPieceBestOnSide(MyPiece, Piece, OppLabelOffsetForWidth, PieceSideDimensionLabelOffset, OuterPieceEdgeOffset))
            {
                this.DrawPieceHeightLabel(MyPiece, PieceSideDimensionLabelOffset, OppLabelOffsetForWidth); //height
            }
        }

        /// <summary>
        /// Passes when the scaled piece is at least as tall and as wide as the symbol text measured
        /// at PieceLabelFontSize. Text sizes from the renderer are compared directly with scaled
        /// piece sizes, so both are taken to be in drawn units.
        /// </summary>
        private bool DoesPieceSymbolFitInsidePiece(OptimizedPiece MyPiece)
        {
            double MyPiecePositionScaledHeight = MyPiece.Position.Height * ColorPieceRenderer.Scale;
            double MyPiecePositionScaledWidth = MyPiece.Position.Width * ColorPieceRenderer.Scale;

            double PieceSymbolTextHeight = ColorPieceRenderer.GetTextHeight(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);
            double PieceSymebolTextWidth = ColorPieceRenderer.GetTextWidth(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);

            bool HeightFits = MyPiecePositionScaledHeight >= PieceSymbolTextHeight;
            bool WidthFits = MyPiecePositionScaledWidth >= PieceSymebolTextWidth;

            return (HeightFits && WidthFits);
        }

        /// <summary>
        /// Overload used for the banding decision: on each axis, half the scaled piece minus half
        /// the symbol must be at least the scaled inset. Example at scale 0.5 for a piece 200 wide
        /// and 100 high, a symbol 10 wide and 8 high, and inset 23: the vertical room is 25 − 4 =
        /// 21 and the horizontal room is 50 − 5 = 45, both at least 11.5, so the result is true.
        /// </summary>
        private bool DoesPieceSymbolFitInsidePiece(OptimizedPiece MyPiece, double OutOffset)
        {
            double OutOffsetScaled = OutOffset * ColorPieceRenderer.Scale;

            double MyPiecePositionScaledWidth = MyPiece.Position.Width * ColorPieceRenderer.Scale;
            double MyPiecePositionScaledHeight = MyPiece.Position.Height * ColorPieceRenderer.Scale;

            double PieceSymbolTextHeight = ColorPieceRenderer.GetTextHeight(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);
            double PieceSymebolTextWidth = ColorPieceRenderer.GetTextWidth(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);

            double VerticalAvailableSpace = (MyPiecePositionScaledHeight / 2) - (PieceSymbolTextHeight / 2);
            double HorizontalAvailableSpace = (MyPiecePositionScaledWidth / 2) - (PieceSymebolTextWidth / 2);

            bool HeightFits = VerticalAvailableSpace >= OutOffsetScaled;
            bool WidthFits = HorizontalAvailableSpace >= OutOffsetScaled;

            return HeightFits && WidthFits;
        }

        /// <summary>
        /// Decides whether the top label fits. Vertical room is half the scaled height, less half
        /// the symbol height, less LineThickness (already scaled by the caller), less the scaled
        /// label offset; it must cover the label's text height. Horizontal room is half the scaled
        /// width less the scaled inset of a banded left or right edge, taking the smaller of the two
        /// sides; it must cover half the label's text width.
        /// </summary>
        private bool DoesHeightLabelFitInPieceBestOnTop(OptimizedPiece MyPiece, IPiece Piece, double LineThickness, double LabelOffset, double OutOffset)
        {
            double OutOffsetScaled = OutOffset * ColorPieceRenderer.Scale;
            double PieceLabelOffsetScaled = LabelOffset * ColorPieceRenderer.Scale;

            int TheEdge1External;
            int TheEdge2External;

            // Each flag is 1 when the edge on that side is banded and 0 otherwise, so multiplying by it
            // subtracts the inset only on banded sides.
            if ((MyPiece.IsRotated ? Piece.EdgeWidth1MaterialUID : Piece.EdgeLength1MaterialUID) == EdgingMaterial.NoneMaterial.UID)
            {
                TheEdge1External = 0;
            }
            else
            {
                TheEdge1External = 1;
            }

            if ((MyPiece.IsRotated ? Piece.EdgeWidth2MaterialUID : Piece.EdgeLength2MaterialUID) == EdgingMaterial.NoneMaterial.UID)
            {
                TheEdge2External = 0;
            }
            else
            {
                TheEdge2External = 1;
            }

            double MyPiecePositionScaledHeight = MyPiece.Position.Height * ColorPieceRenderer.Scale;
            double MyPiecePositionScaledWidth = MyPiece.Position.Width * ColorPieceRenderer.Scale;

            double MyPieceSymbolScaledHeight = ColorPieceRenderer.GetTextHeight(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);

            double VerticalAvailableSpace = MyPiecePositionScaledHeight / 2 - MyPieceSymbolScaledHeight / 2 - LineThickness - PieceLabelOffsetScaled;
            // Example: scaled width 120, scaled inset 23 and only length 1 banded gives min(60 −
            // 23, 60 − 0) = 37, so a label up to 74 wide fits.
            double HorizontalAvailableSpace = System.Math.Min(MyPiecePositionScaledWidth / 2 - OutOffsetScaled * TheEdge1External, MyPiecePositionScaledWidth / 2 - OutOffsetScaled * TheEdge2External);

            string MyPieceLabelString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Height);

            double MyLabelHeight = ColorPieceRenderer.GetTextHeight(MyPieceLabelString, PieceTopDimensionLabelFontSize);

            string MyPieceWidthString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Width);

            // Halved because the label grows equally left and right from the piece centre, so each
            // half of the piece only has to hold half the text.
            double MyLabelWidth = ColorPieceRenderer.GetTextWidth(MyPieceWidthString, PieceTopDimensionLabelFontSize) / 2;

            bool LabelFitsVertically = VerticalAvailableSpace >= MyLabelHeight;
            bool LabelFitsHorizontally = HorizontalAvailableSpace >= MyLabelWidth;

            return (LabelFitsVertically && LabelFitsHorizontally);
        }

        /// <summary>
        /// Side-label version of the top test with the axes swapped. Room between the left edge and
        /// the symbol is taken across the scaled width, and room along the side is half the scaled
        /// height less the inset of a banded top or bottom edge. The local names Vertical and Horizontal
        /// keep their meaning from the top test, so VerticalAvailableSpace here is measured across
        /// the width.
        /// </summary>
        private bool DoesWidthLabelFitInPieceBestOnSide(OptimizedPiece MyPiece, IPiece Piece, double LineThickness, double LabelOffset, double OutOffset)
        {
            double OutOffsetScaled = OutOffset * ColorPieceRenderer.Scale;
            double PieceLabelOffsetScaled = LabelOffset * ColorPieceRenderer.Scale;

            int TheEdge1External;
            int TheEdge2External;

            if ((MyPiece.IsRotated ? Piece.EdgeLength1MaterialUID : Piece.EdgeWidth1MaterialUID) == EdgingMaterial.NoneMaterial.UID)
            {
                TheEdge1External = 0;
            }
            else
            {
                TheEdge1External = 1;
            }

            if ((MyPiece.IsRotated ? Piece.EdgeLength2MaterialUID : Piece.EdgeWidth2MaterialUID) == EdgingMaterial.NoneMaterial.UID)
            {
                TheEdge2External = 0;
            }
            else
            {
                TheEdge2External = 1;
            }

            double MyPiecePositionScaledHeight = MyPiece.Position.Height * ColorPieceRenderer.Scale;
            double MyPiecePositionScaledWidth = MyPiece.Position.Width * ColorPieceRenderer.Scale;

            double MyPieceSymbolScaledWidth = ColorPieceRenderer.GetTextWidth(this.GetOptimizedPieceSymbol(MyPiece), PieceLabelFontSize);

            double VerticalAvailableSpace = MyPiecePositionScaledWidth / 2 - MyPieceSymbolScaledWidth / 2 - LineThickness - PieceLabelOffsetScaled;
            double HorizontalAvailableSpace = System.Math.Min(MyPiecePositionScaledHeight / 2 - OutOffsetScaled * TheEdge1External, MyPiecePositionScaledHeight / 2 - OutOffsetScaled * TheEdge2External);

            string MyPieceLabelString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Height);

            double MyLabelHeight = ColorPieceRenderer.GetTextHeight(MyPieceLabelString, PieceSideDimensionLabelFontSize);

            string MyPieceWidthString = UnitMeasure.ConvertBaseMeasureToString(MyPiece.Position.Width);

            double MyLabelWidth = ColorPieceRenderer.GetTextWidth(MyPieceWidthString, PieceSideDimensionLabelFontSize) / 2;

            // The pairing is crossed: room along the side is checked against the text height, and
            // room across the piece against half the text width.
            bool LabelFitsVertically = HorizontalAvailableSpace >= MyLabelHeight;
            bool LabelFitsHorizontally = VerticalAvailableSpace >= MyLabelWidth;

            return (LabelFitsVertically && LabelFitsHorizontally);
        }

        /// <summary>
        /// Writes the sheet width centred above the sheet, growing upward. The out offset is
        /// negative: the full scaled sheet line thickness, because DrawSheet draws that outline
        /// Outside, plus the renderer's SheetTopDinemsionOffset. For example, thickness 2 at scale
        /// 1 with an offset of 5 gives −7.
        /// </summary>
        private void DrawSheetDimensionTop(OptimizedSheet MySheet)
        {
            string MySheetWidth = UnitMeasure.ConvertBaseMeasureToString(MySheet.Position.Width);
            double InOffset = -GetOutsideLineThicknessOffset((double)DefaultPieceLineThickness * ColorPieceRenderer.LineThicknessScale, RenderLinePlacement.Outside) - ColorPieceRenderer.SheetTopDinemsionOffset;

            double LabelContainerCenterPointX = MySheet.Position.Left + MySheet.Position.Width / 2.0;
            double LabelContainerCenterPointY = MySheet.Position.Top;

            var labelRenderer = this.ColorPieceRenderer;

            labelRenderer.DrawLabel(LabelContainerCenterPointX, LabelContainerCenterPointY,
                                    0, InOffset,
                                    MySheetWidth,
                                    SheetTopDimensionLabelFontSize,
                                    RenderOrientation.Horizontal,
                                    RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                                    RenderTextVerticalBehavior.GrowUp,
                                    ColourParsers.ColourFromHex(SheetTopDimensionLabelHexColor, Color.FromArgb(255, 0, 0, 0)));
        }

        /// <summary>
        /// Writes the sheet height as vertical text, centred on the sheet's height. For a
        /// Horizontal renderer it anchors on the left edge, and the outline thickness and
        /// SheetSideDinemsionOffset both count negative. For a Vertical renderer it anchors on the
        /// right edge and both count positive. For example, thickness 2 and offset 5 give −7 or +7.
        /// </summary>
        private void DrawSheetDimensionSide(OptimizedSheet MySheet)
        {
            string MySheetHeight = UnitMeasure.ConvertBaseMeasureToString(MySheet.Position.Height);

            double InOffsetBase = GetOutsideLineThicknessOffset((double)DefaultPieceLineThickness * ColorPieceRenderer.LineThicknessScale, RenderLinePlacement.Outside);

            double HeightFix = 1;
            if (ColorPieceRenderer.Orientation == RenderOrientation.Horizontal)
            {
                HeightFix = -1;
            }

            double InOffset = InOffsetBase * HeightFix;

            double WidthFix = 0;
            if (ColorPieceRenderer.Orientation == RenderOrientation.Vertical)
            {
                WidthFix = ColorPieceRenderer.SheetSideDinemsionOffset;
            }
            else
            {
                WidthFix = -ColorPieceRenderer.SheetSideDinemsionOffset;
            }

            InOffset += WidthFix;

            // The left edge is used only for a Horizontal renderer; any other orientation anchors
            // on the right edge.
            double LabelContainerCenterPointX = MySheet.Position.Left + (ColorPieceRenderer.Orientation == RenderOrientation.Horizontal ? 0.0 : MySheet.Position.Width);
            double LabelContainerCenterPointY = MySheet.Position.Top + MySheet.Position.Height / 2.0;

            var labelRenderer = this.ColorPieceRenderer;

            labelRenderer.DrawLabel(LabelContainerCenterPointX, LabelContainerCenterPointY, 
                                InOffset, 0, 
                                MySheetHeight, 
                                SheetSideDimensionLabelFontSize, 
                                RenderOrientation.Vertical,
                                RenderTextHorizontalBehavior.GrowEquallyLeftAndRight, 
                                RenderTextVerticalBehavior.GrowUp,
                                ColourParsers.ColourFromHex(SheetSideDimensionLabelHexColor, Color.FromArgb(255, 0, 0, 0)));
        }

        /// <summary>
        /// Draws the sheet rectangle with its line forced to Outside, so the stroke stays outside
        /// the sheet area the pieces are drawn on, then draws the two dimension labels. Both label
        /// offsets assume this Outside placement, since they step out by the full line thickness.
        /// </summary>
        private void DrawSheet(OptimizedSheet MySheet, Color SheetLineColour, double LineThickness, Color SheetFillColour)
        {
            RenderLinePlacement OldLinePlacement = ColorPieceRenderer.LinePlacement;
            ColorPieceRenderer.LinePlacement = RenderLinePlacement.Outside;
            ColorPieceRenderer.DrawRectangle(MySheet.Position.Left, MySheet.Position.Top, MySheet.Position.Height, 
                                            MySheet.Position.Width, 
                                            SheetLineColour, 
                                            LineThickness, 
                                            SheetFillColour); 
            // Restored right after the rectangle so that pieces are drawn with the renderer's own
            // placement, which the piece label offsets read through GetInsideLineThicknessOffset.
            ColorPieceRenderer.LinePlacement = OldLinePlacement;

            DrawSheetDimensionTop(MySheet);
            DrawSheetDimensionSide(MySheet);
        }

        /// <summary>
        /// Returns how much of a stroke of the given thickness lies outside the shape's edge: none
        /// for Inside, half for Middle, all for Outside, and 0 for any other value. For thickness 4
        /// that is 0, 2 or 4.
        /// </summary>
        protected double GetOutsideLineThicknessOffset(double LineThickness, RenderLinePlacement LinePlacement)
        {
            if (LinePlacement == RenderLinePlacement.Inside)
            {
                return 0;
            }
            else if (LinePlacement == RenderLinePlacement.Middle)
            {
                return LineThickness / 2;
            }
            else if (LinePlacement == RenderLinePlacement.Outside)
            {
                return LineThickness;
            }
            return 0;
        }

        /// <summary>
        /// Counterpart that returns the part of the stroke inside the edge: all for Inside, half
        /// for Middle, none for Outside or any other value. For each of the three placements, the
        /// inside and outside results add up to the full thickness.
        /// </summary>
        protected double GetInsideLineThicknessOffset(double LineThickness, RenderLinePlacement LinePlacement)
        {
            if (LinePlacement == RenderLinePlacement.Inside)
            {
                return LineThickness;
            }
            else if (LinePlacement == RenderLinePlacement.Middle)
            {
                return LineThickness / 2;
            }
            else if (LinePlacement == RenderLinePlacement.Outside)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Returns a new DoubleCollection built from the material's dash values, so the caller
        /// works on a copy, not the cached pattern's list. The first call for a UID takes the next
        /// pattern from DashPatterns.Current in enumeration order, wrapping to the first when it
        /// runs past the end, and caches it; later calls for that UID return the same pattern. With
        /// three patterns and materials A, B, C, D first seen in that order, they get patterns 0,
        /// 1, 2 and 0.
        /// </summary>
        private DoubleCollection GetEdgingDashPattern(string id)
        {
            IDashPattern dashPattern;
            // Dictionary lookup throws on a null key, so every edge that gets here needs a
            // non-null material UID.
            if (this.dashPatternCache.TryGetValue(id, out dashPattern))
            {
                return new DoubleCollection(dashPattern.Dashes);
            }
            else
            {
                // With no patterns defined, every new material gets its own 16-on, 16-off pattern,
                // all looking alike, and the index still advances.
                if (DashPatterns.Current.Count == 0)
                {
                    dashPattern = new DashPattern() { UID = "", Dashes = new System.Collections.ObjectModel.ObservableCollection<double>() { 16, 16 } };
                }
                else
                {
                    // The range check runs before use rather than after the increment, so the
                    // index may sit one past the end between calls. This also covers a pattern
                    // list that has shrunk since the last call.
                    this.CurrentDashPatternIndex = (this.CurrentDashPatternIndex < DashPatterns.Current.Count) ? this.CurrentDashPatternIndex : 0;

                    // ElementAt walks the dictionary's values in enumeration order, so patterns
                    // are handed out in that order and not by key.
                    dashPattern = DashPatterns.Current.Values.ElementAt(this.CurrentDashPatternIndex);
                }

                this.CurrentDashPatternIndex++;

                // Add cannot meet an existing key here, because TryGetValue has just missed for
                // this id.
                this.dashPatternCache.Add(id, dashPattern);

                return new DoubleCollection(dashPattern.Dashes);
            }
        }

        /// <summary>
        /// Draws one optimized sheet and then all of its placed pieces, so the pieces are drawn
        /// over the sheet fill. Each placed piece is matched to its job piece by looking up
        /// LinkedInputPiece.ExternalPieceID in currentJob.Pieces. The job piece supplies the edging
        /// material UIDs, while the placed piece supplies position, rotation and symbols.
        /// </summary>
        public void DrawSheetWithPieces(OptimizedSheet MySheet, IJob currentJob)
        {
            bool IsSheetToDrawOnJob = true;
            if (MySheet == null)
            {
                IsSheetToDrawOnJob = false;
            }

            if (IsSheetToDrawOnJob)
            {
                ISheetMaterial theMaterial = SheetMaterials.Current[MySheet.LinkedInputSheet.ExternalSheetID];
                // Line colours are parsed without a fallback colour, while fills fall back to
                // white.
                DrawSheet(MySheet, ColourParsers.ColourFromHex(SheetLineHexColour), DefaultPieceLineThickness, 
                            ColourParsers.ColourFromHex(SheetFillHexColour, Colors.White));

                for (int i = 0; i < MySheet.Pieces.Count; i++)
                {
                    this.DrawPiece(MySheet.Pieces[i], currentJob.Pieces[MySheet.Pieces[i].LinkedInputPiece.ExternalPieceID], 
                                        ColourParsers.ColourFromHex(PieceLineHexColour), LinePieceLineThickness, EdgingLineThickness, 
                                        ColourParsers.ColourFromHex(PieceFillHexColour, Colors.White));
                }
            } 
        }

        /// <summary>
        /// Returns the alphabetic symbol only when PieceSymbol is 0 and the numeric one for any
        /// other value. The fit tests call this too, so they measure the same text that
        /// DrawPieceSymbol writes.
        /// </summary>
        public string GetOptimizedPieceSymbol(OptimizedPiece MyPiece)
        {
            if (PieceSymbol == 0)
            {
                return MyPiece.SymbolAlphabetic;
            }
            else
            {
                return MyPiece.SymbolNumeric;
            }
        }

        /// <summary>
        /// Same choice for a UnqiueDimensionPiece, so both kinds of piece follow the one symbol
        /// setting.
        /// </summary>
        public string GetUniqueDimensionPieceSymbol(UnqiueDimensionPiece MyPiece)
        {
            if (PieceSymbol == 0)
            {
                return MyPiece.SymbolAlphabetic;
            }
            else
            {
                return MyPiece.SymbolNumeric;
            }
        }
    }
}
