namespace LorlaLia.OptimizationRender.BaseRenderers.Dxf
{
    #region using directives

    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.OptimizationRender.Interfaces;
    using LorlaLia.Services;
    using System.Collections.Generic;
    using System.Windows.Media;
    using netDxf;
    using netDxf.Entities;
    using netDxf.Tables;

    #endregion using directives

    /// <summary>
    /// The DXF base sheet cut pattern rendering class.
    /// </summary>
    public class DxfCutBaseRenderer
         : IBaseRenderer
    {
        #region fields

        #region build DXF document

        /// <summary>
        /// The DXF document object.
        /// </summary>
        private readonly DxfDocument document;

        #endregion build DXF document

        #region configuration settings

        /// <summary>
        /// The settings for the rendering processes.
        /// </summary>
        private readonly OptimizationRenderSettings renderSettings;

        #endregion configuration settings

        #region dependency injection

        /// <summary>
        /// The service for converting a measurement to a text string.
        /// </summary>
        private readonly IConvertMeasurementToText convertMeasurementToText;

        /// <summary>
        /// The service for converting a text string to a measurement.
        /// </summary>
        private readonly IConvertTextToMeasurement convertTextToMeasurement;

        #endregion dependency injection

        #endregion fields

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DxfCutBaseRenderer"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="offsetTop">The offset top.</param>
        /// <param name="offsetLeft">The offset left.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="sheetWidth">Width of the sheet.</param>
        /// <param name="convertMeasurementToText">The service for converting a measurement to a text string.</param>
        /// <param name="convertTextToMeasurement">The service for converting a text string to a measurement.</param>
        public DxfCutBaseRenderer(DxfDocument document, double offsetTop, double offsetLeft, double scale, double sheetWidth, IConvertMeasurementToText convertMeasurementToText, IConvertTextToMeasurement convertTextToMeasurement)
        {
            // set the base renderer settings to defaults
            renderSettings = new OptimizationRenderSettings();

            // setup the cutting plan display
            this.document = document;

            // move to the start posistion on the drawing area for the left and bottom of the sheet
            renderSettings.Offset = new RenderPoint(offsetLeft, offsetTop);

            // invert the Y positions
            renderSettings.InvertY = true;

            // the DXF drawing has not got a height associated with it, it is unlimited
            renderSettings.ContainerHeight = 0.0;

            // display the cutting plan width that has been specified
            renderSettings.SheetWidth = sheetWidth;

            // scale up the drawing to match the selected scale
            renderSettings.Scale = scale;

            // cutting plans for a sheet always are presented in portrait mode
            renderSettings.Orientation = RenderOrientation.Portrait;

            // draw all lines (cuts) centralized on the optimised placement location - this
            // ensures that the cuts are drawn correctly with consideration to the kerf
            renderSettings.LinePlacement = RenderLinePlacement.Centralized;

            // Both conversion services are needed for the round trip that every line coordinate
            // goes through before it is added to the document.
            this.convertMeasurementToText = convertMeasurementToText;
            // Must be set before any DrawSolidLine call, because the line coordinates are parsed
            // back through this service.
            this.convertTextToMeasurement = convertTextToMeasurement;
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Gets the current render settings used by the renderer.
        /// </summary>
        public IOptimizationRenderSettings OptimizationRenderSettings { get => renderSettings; }

        /// <summary>
        /// The sheet side dimension label offset. This working area can be used to render additional information related to cutting on the sheet sides.
        /// </summary>
        public double SheetSideDimensionOffset
        {
            // offset not required by cutting renderer
            get => 0.0;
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
            // Labels are not drawn in DXF output, so text always measures zero height. Layout code
            // that uses this to reserve space reserves none.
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
            // Zero width for the same reason: no text is rendered in the DXF drawing.
            return 0.0;
        }

        #endregion Label methods

        #region Rectangle methods

        /// <summary>
        /// Draws the container that the boards are placed in.
        /// </summary>
        /// <param name="renderRect">The optimization sheet offcut.</param>
        /// <param name="renderLine">The DXF line settings to display.</param>
        /// <param name="fillColour">Colour of the fill.</param>
        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // DXF drawing do not implement this method
        }

        /// <summary>
        /// Draws the rectangle in the specified position with the selected dimensions.
        /// </summary>
        /// <param name="renderRect">The rendering rectangle to draw.</param>
        /// <param name="renderLine">The DXF line settings to display.</param>
        /// <param name="fillColour">The fill colour for the component.</param>
        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // DXF drawing do not implement this method
        }

        #endregion Rectangle methods

        #region Line methods

        /// <summary>
        /// Draws a dashed line between the specified start position to the end position in the required dash pattern.
        /// </summary>
        /// <param name="start">The line start position.</param>
        /// <param name="end">The line end position.</param>
        /// <param name="offset">The offset of the board being drawn.</param>
        /// <param name="renderLine">The DXF line settings to display.</param>
        /// <param name="dashPattern">The pattern of dashes in the line.</param>
        /// <param name="linePlacement">How to place the line when it is drawn.</param>
        /// <param name="rotated">if set to <c>true</c> [rotated 90 degrees].</param>
        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
            // DXF drawing do not implement this method
        }

        /// <summary>
        /// Draws a solid line between the selected positions.
        /// </summary>
        /// <param name="start">The start position.</param>
        /// <param name="end">The end position.</param>
        /// <param name="offset">The offset of the board being drawn.</param>
        /// <param name="renderLine">The DXF line settings to display.</param>
        /// <param name="linePlacement">How to place the line when it is drawn.</param>
        /// <param name="sheetSize">The size of the cutting sheet.</param>
        /// <param name="layer">The layer to apply the lines to.</param>
        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            double x1 = start.X;
            double y1 = start.Y;
            double x2 = end.X;
            double y2 = end.Y;

            // as the exchange to CIX occurs, conversions to inches with 8 decimal points accuracy takes place - this can introduce a small variance during the
            // conversion process for trimming. To round it off here the trim will be applied differently if the cutting line is on or near the trim area
            // if the cut is along the width of a sheet and it is zero width or is sitting on the trim
            if (layer.Name == CixNameConstants.Width)
            {
                // round the trim if required for the Y measurements, ignore connected as the cutting Y cannot change for a width cut
                y1 = TrimAdjustRoundUpMeasurement(renderLine, sheetSize, x1, x2, y2, y1);
                // Runs after y1 has been adjusted, so the comparison sees the new y1. The
                // arguments are swapped so that the x values stand in the y places. x1 moves by
                // the line thickness only when the adjusted y1 equals y2, the span x2 - x1 differs
                // from the trimmed width or the left trim is positive, and x1 is non-zero.
                // Swapping the two calls would change which coordinate gets adjusted.
                x1 = TrimAdjustRoundDownMeasurement(renderLine, sheetSize, y1, y2, x2, x1);
            }

            // create the cutting line
            Line cuttingline = new Line(new Vector3(ConvertMeasurementString(x1), ConvertMeasurementString(y1), 0.0), new Vector3(ConvertMeasurementString(x2), ConvertMeasurementString(y2), 0.0)) { Layer = layer };

            // add it to the drawing
            document.AddEntity(cuttingline);
        }

        /// <summary>
        /// Draws a circle with the specified parameters.
        /// </summary>
        /// <param name="x">The x-coordinate for the centre of the circle.</param>
        /// <param name="y">The y-coordinate for the centre of the circle.</param>
        /// <param name="z">The z-coordinate for the centre of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="sheetSize">The size of the cutting sheet.</param>
        /// <param name="renderLine">The DXF line settings to display.</param>
        /// <param name="layer">The layer to apply the lines to.</param>
        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            // create the cutting circle
            Circle cuttingCircle = new Circle(new Vector3(x, y, z), radius) { Layer = layer };

            // add it to the drawing
            document.AddEntity(cuttingCircle);
        }

        #endregion Line methods

        #region Helper methods

        #region Line positioning methods

        #region trimming measurement adjustment methods

        /// <summary>
        /// Adjust the trimming length if the difference between the trimmed and selected dimension is within a small variation of each other.
        /// </summary>
        /// <param name="renderLine">The render configuration to obtain the kerff thickness from.</param>
        /// <param name="sheetSize">The cutting plan size.</param>
        /// <param name="x1">The x start position of the line being cut.</param>
        /// <param name="x2">The x end position of the line being cut.</param>
        /// <param name="y2">The y position of the line being cut.</param>
        /// <param name="y1">The y1 start position of the line being cut.</param>
        /// <returns>
        /// The adjusted trim measurement adjusted measurement.
        /// </returns>
        private static double TrimAdjustRoundDownMeasurement(IRenderLine renderLine, ISheetSize sheetSize, double x1, double x2, double y2, double y1)
        {
            // A cut whose start and end positions differ on this axis is not a straight cut along
            // the other axis, so its start position is returned unchanged.
            if (x1 != x2)
            {
                return y1;
            }

            // The span of the cut is compared with the trimmed width. Any span other than exactly
            // the full trimmed width counts, because the comparison uses != rather than a
            // tolerance.
            var difference = y2 - y1;
            var trimmedWidth = difference != sheetSize.TrimmedWidth && y1 != 0.0;

            // A positive left trim means the cut sits inside the sheet edge. A start at exactly
            // 0.0 is never moved by either rule, because DXF kerf locations at 0 are not
            // supported.
            var zeroWidth = sheetSize.Trim.Left > 0.0 && y1 != 0.0;

            // Either rule is enough to pull the start back by one kerf. For example, a start of
            // 100 with a kerf of 4 becomes 96. The value is reduced only once, even when both
            // rules apply.
            if (trimmedWidth || zeroWidth)
            {
                // adjust the trim so that the output for zero location work correctly and do no snap to trimmed dimension as dxf kerf locations at 0 are not supported
                y1 -= renderLine.LineThickness;
            }

            // Unchanged when neither rule applies, including any start at 0.0.
            return y1;
        }

        /// <summary>
        /// Adjust the trimming length if the difference between the trimmed and selected dimension is within a small variation of each other.
        /// </summary>
        /// <param name="renderLine">The render configuration to obtain the kerff thickness from.</param>
        /// <param name="sheetSize">The cutting plan size.</param>
        /// <param name="x1">The x start position of the line being cut.</param>
        /// <param name="x2">The x end position of the line being cut.</param>
        /// <param name="y2">The y position of the line being cut.</param>
        /// <param name="y1">The y1 start position of the line being cut.</param>
        /// <returns>
        /// The adjusted trim measurement adjusted measurement.
        /// </returns>
        private static double TrimAdjustRoundUpMeasurement(IRenderLine renderLine, ISheetSize sheetSize, double x1, double x2, double y2, double y1)
        {
            // Only cuts whose two positions on the compared axis are equal get adjusted. Any other
            // line keeps y1 as given.
            if (x1 != x2)
            {
                return y1;
            }

            // For example, y1 = 100 and y2 = 500 give a span of 400. If TrimmedLength is 400 and
            // the bottom trim is 0, the start stays at 100. A bottom trim of 5 with a kerf of 4
            // moves it to 96.
            var difference = y2 - y1;
            var trimmedLength = difference != sheetSize.TrimmedLength && y1 != 0.0;

            // A positive bottom trim with a non-zero start always triggers the adjustment, even
            // when the span matches the trimmed length exactly.
            var trimZero = sheetSize.Trim.Bottom > 0.0 && y1 != 0.0;

            // Subtracting the kerf moves the start away from the trim line, so the machine output
            // does not snap the cut onto the trimmed dimension.
            if (trimmedLength || trimZero)
            {
                // adjust the trim so that the output for zero location work correctly and do no snap to trimmed dimension as dxf kerf locations at 0 are not supported
                y1 -= renderLine.LineThickness;
            }

            // The start comes back unchanged when it is 0.0, because both rules require a non-zero
            // start.
            return y1;
        }

        #endregion trimming measurement adjustment methods

        #endregion Line positioning methods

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
            // DXF drawing do not implement this method
        }

        /// <summary>
        /// Converts the measurement through its text form into the settings measurement for DXF.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        private double ConvertMeasurementString(double measurement)
        {
            // The value is run through its text form and back, so each DXF coordinate takes the
            // precision and unit of the settings measurement rather than the raw base value.
            // DrawSolidLine then uses the result at full double precision.
            var baseMeasurement = convertMeasurementToText.ConvertBaseMeasureToString(measurement);
            // Parses the text back in the settings unit. The value returned is the coordinate
            // actually written to the drawing.
            var dxfCutCoord = convertTextToMeasurement.ConvertTextToSettingsMeasurement(baseMeasurement);
            return dxfCutCoord;
        }

        #endregion Helper methods

        #endregion methods
    }
}
