namespace LorlaLia.OptimizationRender.BaseRenderers.Cix
{
    #region using directives

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Optimize;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;
    using System.Collections.Generic;
    using System.Windows.Media;

    #endregion using directives

    /// <summary>
    /// The CIX base sheet cut pattern rendering class.
    /// </summary>
    public class CixBaseRenderer
         : IBaseRenderer
    {
        #region fields

        #region build CIX document

        /// <summary>
        /// The CIX document object representing a cut plan.
        /// </summary>
        private readonly CixDocument document;

        #endregion build CIX document

        #region configuration settings

        /// <summary>
        /// The settings for the rendering processes.
        /// </summary>
        private readonly OptimizationRenderSettings renderSettings;

        #endregion configuration settings

        #endregion fields

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CixBaseRenderer"/> class.
        /// </summary>
        /// <param name="document">The cut plan document.</param>
        /// <param name="offsetTop">The offset top.</param>
        /// <param name="offsetLeft">The offset left.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="sheetWidth">Width of the sheet.</param>
        public CixBaseRenderer(CixDocument document, double offsetTop, double offsetLeft, double scale, double sheetWidth)
        {
            // set the base renderer settings to defaults
            renderSettings = new OptimizationRenderSettings();

            // setup the cutting plan display
            this.document = document;

            // move to the start posistion on the drawing area for the left and bottom of the sheet
            renderSettings.Offset = new RenderPoint(offsetLeft, offsetTop);

            // invert the Y positions
            renderSettings.InvertY = true;

            // the cutting plan has not got a height associated with it, it is unlimited
            renderSettings.ContainerHeight = 0.0;

            // display the cutting plan width that has been specified
            renderSettings.SheetWidth = sheetWidth;

            // scale up the cutting plan to match the selected scale
            renderSettings.Scale = scale;

            // cutting plans for a sheet always are presented in portrait mode
            renderSettings.Orientation = RenderOrientation.Portrait;

            // draw all lines (cuts) centralized on the optimised placement location - this
            // ensures that the cuts are drawn correctly with consideration to the kerf
            renderSettings.LinePlacement = RenderLinePlacement.Centralized;
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Gets the current render settings used by the renderer.
        /// </summary>
        public IOptimizationRenderSettings OptimizationRenderSettings 
        { 
            // Returns the live settings object, so callers that change it through a cast affect
            // this renderer's later output.
            get 
            { 
                // These are the defaults set in the constructor: inverted Y, unlimited height,
                // portrait orientation and centralized lines.
                return renderSettings; 
            } 
        }

        /// <summary>
        /// The sheet side dimension label offset. This working area can be used to render additional information related to cutting on the sheet sides.
        /// </summary>
        public double SheetSideDimensionOffset
        {
            // offset not required by cutting renderer
            get
            {

                // Always zero, so no side working area is reserved beside the sheet in the cut
                // list.
                return 0.0;
            }
        }

        #endregion properties

        #region methods

        #region Label methods

        /// <summary>
        /// Draws the specified text label centralized at the start position.
        /// </summary>
        /// <param name="start">The start position where the text will be placed.</param>
        /// <param name="textOrientation">The text orientation.</param>
        /// <param name="text">The label text to draw.</param>
        /// <param name="fontSize">The font size of the text to render.</param>
        /// <param name="fillColour">The color to fill the label text with.</param>
        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize, Color fillColour)
        {
            // draw the label centralized on the specified start point
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.Centralized, RenderTextVerticalBehavior.Centralized, fillColour);
        }

        /// <summary>
        /// Gets the height of the text.
        /// </summary>
        /// <param name="text">The text to determine the height of.</param>
        /// <param name="fontSize">The font size of the text.</param>
        /// <returns>
        /// The text line height.
        /// </returns>
        public double GetTextHeight(string text, double fontSize)
        {
            // The cut list holds no text, so text height is always zero.
            return 0.0;
        }

        /// <summary>
        /// Gets the width of the text.
        /// </summary>
        /// <param name="text">The text to determine the width of.</param>
        /// <param name="fontSize">The font size of the text.</param>
        /// <returns>
        /// The text width.
        /// </returns>
        public double GetTextWidth(string text, double fontSize)
        {
            // Text width is always zero for the same reason.
            return 0.0;
        }

        #endregion Label methods

        #region Rectangle methods

        /// <summary>
        /// Draws the container that the boards are placed in.
        /// </summary>
        /// <param name="renderRect">The optimization sheet offcut.</param>
        /// <param name="renderLine">The CIX line settings to display.</param>
        /// <param name="fillColour">Colour of the fill.</param>
        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // CIX cut plans do not implement this method
        }

        /// <summary>
        /// Draws the rectangle in the specified position with the selected dimensions.
        /// </summary>
        /// <param name="renderRect">The rendering rectangle to draw.</param>
        /// <param name="renderLine">The CIX line settings to display.</param>
        /// <param name="fillColour">The fill colour for the component.</param>
        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // CIX cut plans do not implement this method
        }

        #endregion Rectangle methods

        #region Line methods

        /// <summary>
        /// Draws a dashed line between the specified start position to the end position in the required dash pattern.
        /// </summary>
        /// <param name="start">The line start position.</param>
        /// <param name="end">The line end position.</param>
        /// <param name="offset">The offset of the board being drawn.</param>
        /// <param name="renderLine">The CIX line settings to display.</param>
        /// <param name="dashPattern">The pattern of dashes in the line.</param>
        /// <param name="linePlacement">How to place the line when it is drawn.</param>
        /// <param name="rotated">if set to <c>true</c> [rotated 90 degrees].</param>
        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
            // CIX cut plans do not implement this method
        }

        /// <summary>
        /// Draws a solid line between the selected positions.
        /// </summary>
        /// <param name="start">The start position.</param>
        /// <param name="end">The end position.</param>
        /// <param name="offset">The offset of the board being drawn.</param>
        /// <param name="renderLine">The CIX line settings to display.</param>
        /// <param name="linePlacement">How to place the line when it is drawn.</param>
        /// <param name="sheetSize">The size of the cutting sheet.</param>
        /// <param name="layer">The layer to apply the lines to.</param>
        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, netDxf.Tables.Layer layer)
        {
            // The cut keeps the raw start and end coordinates with no trim adjustment or unit
            // round trip. Only the DXF renderer adjusts cuts that lie on the trim. The line
            // thickness travels with the cut as its kerf.
            var cut = new Cut(start.X, start.Y, end.X, end.Y, renderLine.LineThickness);
            // Cuts are appended in the order DrawSolidLine is called. Offset, placement, sheet
            // size and layer play no part in the cut list.
            document.AddCut(cut);
        }

        /// <summary>
        /// Draws a circle with the specified parameters.
        /// </summary>
        /// <param name="left">The x coordinate location from the left of the sheet.</param>
        /// <param name="top">The y coordinate location from the top of the sheet.</param>
        /// <param name="z">The z coordinate location from from the highest point of the sheet.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="sheetSize">The size of the cutting sheet.</param>
        /// <param name="renderLine">The CIX line settings to display.</param>
        /// <param name="layer">The layer to apply the lines to.</param>
        public void DrawCircle(float left, float top, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, netDxf.Tables.Layer layer)
        {
            // CIX cut plans do not implement this method
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Draws the text label positioned with the specified start point.
        /// </summary>
        /// <param name="start">The start position.</param>
        /// <param name="offset">The offset from the bottom left origin of the board being drawn.</param>
        /// <param name="text">The text to place on the drawing.</param>
        /// <param name="fontSize">The font size of the text to render.</param>
        /// <param name="textOrientation">The text orientation.</param>
        /// <param name="horizontalBehavior">The horizontal placement of the text.</param>
        /// <param name="verticalBehavior">The vertical placement of the text.</param>
        /// <param name="fillColour">The color to fill the label text with.</param>
        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, Color fillColour)
        {
            // CIX cut plans do not implement this method
        }

        #endregion Helper methods

        #endregion methods
    }
}
