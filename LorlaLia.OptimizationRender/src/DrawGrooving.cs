/*
 * Draws a panel's groove lines when the general settings enable them, one edge list at a time, in
 * the same call order as holes. Each groove gets its own RenderLine that keeps the settings colour
 * and takes the groove's width as its thickness. Width grooves become horizontal lines along the
 * Top or Bottom edge. Length grooves become vertical lines along the Left or Right edge. Each line
 * is shifted across its direction by the groove's offset, and that offset is negated on the second
 * edge of each pair. The stored sheet supplies the size, and the line goes to a layer named from
 * the groove's width and depth.
 */
namespace LorlaLia.OptimizationRender
{
    #region
    using Infrastructure.OptimizationRenderSettings;
    using Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Domain.Grooving.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;
    using Optimize.Interfaces;
    #endregion
    public class DrawGrooving : IDrawGrooving
    {
        #region Fields

        private readonly IBaseRenderer                   renderer;
        /// <summary>
        /// Set by Draw and read by DrawGrooveLine; it keeps the last sheet when grooves are hidden
        /// and may be null, which gives a null sheet size.
        /// </summary>
        private IUniqueOptimizedSheet                    currentSheet;
        private readonly IOptimizationRenderSettingsGeneral generalSettings;

        #endregion
        #region Constructors

        public DrawGrooving(IBaseRenderer renderer, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral) {
            this.renderer = renderer;
            generalSettings = optimizationRenderSettingsGeneral;
        }

        #endregion
        #region Public Methods and Operators

        /// <summary>
        /// Returns before storing the sheet when groove lines are hidden; otherwise every edge list
        /// is drawn even when empty, since the foreach loops simply do nothing.
        /// </summary>
        public void Draw(IOptimizedPosition position,
                         IOptimizedPanelGrooving groovings,
                         IGroovingRenderSettings groovingRenderSettings,
                         IUniqueOptimizedSheet sheet) {
            if (!generalSettings.DisplayGrooveLines) {
                return;
            }
            currentSheet = sheet;
            DrawLength1Groovings(position, groovings, groovingRenderSettings.RenderLine);
            DrawLength2Groovings(position, groovings, groovingRenderSettings.RenderLine);
            DrawWidth1Groovings(position, groovings, groovingRenderSettings.RenderLine);
            DrawWidth2Groovings(position, groovings, groovingRenderSettings.RenderLine);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Hands the renderer the end points together with the half-thickness vector and
        /// RenderLinePlacement.Middle; the thickness vector is always perpendicular to the line
        /// direction.
        /// </summary>
        private void DrawGrooveLine(RenderingPoints points,
                                    IRenderPoint thicknessOffset,
                                    IRenderLine renderLine,
                                    string layerName) {
            var sheetSize = currentSheet?.Size;
            renderer.DrawSolidLine(points.Start,
                                   points.End,
                                   thicknessOffset,
                                   renderLine,
                                   RenderLinePlacement.Middle,
                                   sheetSize,
                                   new netDxf.Tables.Layer(layerName));
        }

        /// <summary>
        /// Shifts only X on both ends: start (100, 450), end (100, 250) and offset 6 give (106,
        /// 450) and (106, 250).
        /// </summary>
        private RenderingPoints OffsetHorizontally(RenderingPoints points, double offset) {
            var start = new RenderPoint(points.Start.X + offset, points.Start.Y);
            var end = new RenderPoint(points.End.X + offset, points.End.Y);
            return new RenderingPoints(start, end);
        }

        /// <summary>
        /// A vertical line spreads its width across X, so the thickness offset is horizontal; the
        /// groove offset is applied before drawing.
        /// </summary>
        private void DrawVerticalGroove(double startX,
                                        double startY,
                                        double endX,
                                        double endY,
                                        IRenderLine renderLine,
                                        double offset,
                                        string layerName) {
            var thicknessOffset = GetHorizontalThicknessOffset(renderLine);
            var points = new RenderingPoints(new RenderPoint(startX, startY),
                                             new RenderPoint(endX, endY));
            var offsetPoints = OffsetHorizontally(points, offset);
            DrawGrooveLine(offsetPoints, thicknessOffset, renderLine, layerName);
        }

        /// <summary>
        /// Parameters come Y first, then X, matching the call sites, which pass the edge's Y before
        /// the X end points; the offset is added to both Y values directly.
        /// </summary>
        private void DrawHorizontalGroove(double startY,
                                          double startX,
                                          double endY,
                                          double endX,
                                          IRenderLine renderLine,
                                          double offset,
                                          string layerName) {
            var start = new RenderPoint(startX, startY + offset);
            var end = new RenderPoint(endX, endY + offset);
            var thicknessOffset = GetVerticalThicknessOffset(renderLine);
            var points = new RenderingPoints(start, end);
            DrawGrooveLine(points, thicknessOffset, renderLine, layerName);
        }

        private void DrawWidth1Groovings(IOptimizedPosition position,
                                         IOptimizedPanelGrooving groovings,
                                         IRenderLine renderLine) {
            // Width1 runs along Top from Left to Left + Length: Left 100, Top 50, Length 300,
            // Offset 10 give (100, 60) to (400, 60).
            foreach (var grooving in groovings.Width1Groovings) {
                // The groove's Width becomes the line thickness, so the thickness offset computed
                // later is half of the groove width, scaled.
                var grooveLine = new RenderLine(renderLine.LineColour, grooving.Width);
                DrawHorizontalGroove(GetTop(position),
                                     position.Left,
                                     GetTop(position),
                                     position.Left + grooving.Length,
                                     grooveLine,
                                     grooving.Offset,
                                     GetGrooveLayerName(grooving));
            }
        }

        /// <summary>
        /// Width 4 and Depth 8 give "GV4mmMachin...8", sanitized by the same rule as hole layers;
        /// grooves that share width and depth share a layer.
        /// </summary>
        private static string GetGrooveLayerName(IGrooving grooving) {
            return SanitizeLayerName("GV" + grooving.Width + "mmMachin..." + grooving.Depth);
        }

        private static string SanitizeLayerName(string name) {
            return System.Text.RegularExpressions.Regex.Replace(name, @"[^0-9a-zA-Z:,.]+", "", System.Text.RegularExpressions.RegexOptions.Compiled);
        }

        /// <summary>
        /// Width2 runs along Bottom from Right toward Right - Length with a negated offset: Right
        /// 700, Bottom 450, Length 300, Offset 10 give (700, 440) to (400, 440).
        /// </summary>
        private void DrawWidth2Groovings(IOptimizedPosition position,
                                         IOptimizedPanelGrooving groovings,
                                         IRenderLine renderLine) {
            foreach (var grooving in groovings.Width2Groovings) {
                var grooveLine = new RenderLine(renderLine.LineColour, grooving.Width);
                DrawHorizontalGroove(GetBottom(position),
                                     position.Right,
                                     GetBottom(position),
                                     position.Right - grooving.Length,
                                     grooveLine,
                                     -grooving.Offset,
                                     GetGrooveLayerName(grooving));
            }
        }

        private void DrawLength1Groovings(IOptimizedPosition position,
                                          IOptimizedPanelGrooving groovings,
                                          IRenderLine renderLine) {
            foreach (var grooving in groovings.Length1Groovings) {
                var grooveLine = new RenderLine(renderLine.LineColour, grooving.Width);
                // A NaN length becomes 0, so the line starts and ends at the same point rather
                // than carrying NaN coordinates to the renderer.
                var length = double.IsNaN(grooving.Length) ? 0 : grooving.Length;
                // Length1 starts at Bottom and ends at Bottom - length on Left: Left 100, Bottom
                // 450, Length 200, Offset 6 give (106, 450) to (106, 250).
                DrawVerticalGroove(GetLeft(position),
                                   GetBottom(position),
                                   GetLeft(position),
                                   GetBottom(position) - length,
                                   grooveLine,
                                   grooving.Offset,
                                   GetGrooveLayerName(grooving));
            }
        }

        private void DrawLength2Groovings(IOptimizedPosition position,
                                          IOptimizedPanelGrooving groovings,
                                          IRenderLine renderLine) {
            foreach (var grooving in groovings.Length2Groovings) {
                var grooveLine = new RenderLine(renderLine.LineColour, grooving.Width);
                // The same NaN-to-zero guard as Length1.
                var length = double.IsNaN(grooving.Length) ? 0 : grooving.Length;
                // Length2 starts at Top and ends at Top + length on Right with a negated offset:
                // Right 700, Top 50, Length 200, Offset 6 give (694, 50) to (694, 250).
                DrawVerticalGroove(GetRight(position),
                                   GetTop(position),
                                   GetRight(position),
                                   GetTop(position) + length,
                                   grooveLine,
                                   -grooving.Offset,
                                   GetGrooveLayerName(grooving));
            }
        }

        /// <summary>
        /// The edge accessors return the position's values unchanged.
        /// </summary>
        private static double GetTop(IOptimizedPosition position) {
            return position.Top;
        }

        private static double GetRight(IOptimizedPosition position) {
            return position.Right;
        }

        private static double GetBottom(IOptimizedPosition position) {
            return position.Bottom;
        }

        private static double GetLeft(IOptimizedPosition position) {
            return position.Left;
        }

        /// <summary>
        /// Half the thickness, scaled, along Y: thickness 4 and LineThicknessScale 1.5 give (0, 3);
        /// horizontal grooves use this.
        /// </summary>
        private RenderPoint GetVerticalThicknessOffset(IRenderLine renderLine) {
            return new RenderPoint(0,
                                   renderLine.LineThickness*0.5*
                                   renderer.OptimizationRenderSettings.LineThicknessScale);
        }

        /// <summary>
        /// The same half-thickness along X, so thickness 4 and scale 1.5 give (3, 0); vertical
        /// grooves use this.
        /// </summary>
        private RenderPoint GetHorizontalThicknessOffset(IRenderLine renderLine) {
            return new RenderPoint(renderLine.LineThickness*0.5*
                                   renderer.OptimizationRenderSettings.LineThicknessScale, 0);
        }

        #endregion
    }
}
