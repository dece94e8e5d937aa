/*
 * Turns the renderer's drawing calls into entities in a netDxf document: rectangles become closed
 * four-vertex polylines, and lines and circles become Line and Circle entities on the caller's
 * layer. Every x, y and radius goes through DimensionScale, which writes the base measurement out
 * as text with one converter and reads it back in the settings unit with the other. The
 * constructor builds a settings object holding offset, scale, sheet width, orientation and
 * placement, and exposes it through OptimizationRenderSettings. The drawing methods here don't
 * apply offset or scale to coordinates; they only convert units.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Services.Interfaces.Factories;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace LorlaLia.OptimizationRender.BaseRenderers.Dxf
{
    public class DxfPanelBaseRenderer : IBaseRenderer
    {
        /// <summary>
        /// Each drawing method adds its entity to this shared document, in the order the calls
        /// arrive.
        /// </summary>
        private readonly DxfDocument document_;
        private readonly OptimizationRenderSettings optimizationRenderSettings_;
        private readonly IConvertMeasurementToText convertMeasurementToText_;
        private readonly IConvertTextToMeasurement convertTextToMeasurement_;

        /// <summary>
        /// Y is set to inverted, container height to zero, orientation to portrait and line
        /// placement to inside. Offset, scale and sheet width come from the arguments.
        /// </summary>
        public DxfPanelBaseRenderer(DxfDocument document, double offsetTop, double offsetLeft, double scale, double sheetWidth, IConvertMeasurementToText convertMeasurementToText, IConvertTextToMeasurement convertTextToMeasurement)
        {
            optimizationRenderSettings_ = new OptimizationRenderSettings();
            document_   = document;
            optimizationRenderSettings_.Offset    = new RenderPoint(offsetLeft, offsetTop);
            optimizationRenderSettings_.InvertY   = true;
            optimizationRenderSettings_.ContainerHeight = 0;
            optimizationRenderSettings_.SheetWidth = sheetWidth;
            optimizationRenderSettings_.Scale = scale;
            optimizationRenderSettings_.Orientation = RenderOrientation.Portrait;
            optimizationRenderSettings_.LinePlacement = RenderLinePlacement.Inside;
            convertMeasurementToText_ = convertMeasurementToText;
            convertTextToMeasurement_ = convertTextToMeasurement;
        }

        public IOptimizationRenderSettings OptimizationRenderSettings { get { return optimizationRenderSettings_; } }

        public double SheetSideDimensionOffset
        {
            get { return 0; }
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior,
            RenderTextVerticalBehavior verticalBehavior, System.Windows.Media.Color fillColour)
        {
        }

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize, System.Windows.Media.Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.Center, RenderTextVerticalBehavior.Center, fillColour);
        }

        public double GetTextHeight(string text, double fontSize)
        {
            return 0;
        }

        public double GetTextWidth(string text, double fontSize)
        {
            return 0;
        }

        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, System.Windows.Media.Color fillColour)
        {
        }

        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, System.Windows.Media.Color fillColour)
        {
            // Corners take X and Width along the x-axis and Y and Length along the y-axis. For
            // example, X=10, Y=20, Width=100, Length=50 gives (10,20), (110,20), (110,70),
            // (10,70), and DimensionScale then converts each coordinate.
            var topLeft = new netDxf.Entities.PolylineVertex(DimensionScale(renderRect.X), DimensionScale(renderRect.Y), 0);
            var topRight = new netDxf.Entities.PolylineVertex(DimensionScale(renderRect.X + renderRect.Width), DimensionScale(renderRect.Y), 0);
            var bottomRight = new netDxf.Entities.PolylineVertex(DimensionScale(renderRect.X + renderRect.Width), DimensionScale(renderRect.Y + renderRect.Length), 0);
            var bottomLeft = new netDxf.Entities.PolylineVertex(DimensionScale(renderRect.X), DimensionScale(renderRect.Y + renderRect.Length), 0);

            var vertexes = new List<netDxf.Entities.PolylineVertex>() {topLeft, topRight, bottomRight, bottomLeft};

            // Passing true closes the polyline, so the side from bottom-left back to top-left is
            // drawn without repeating the first vertex in the list.
            var poly = new netDxf.Entities.Polyline(vertexes, true);

            document_.AddEntity(poly);
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
            
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            // Lines on a layer named exactly "Junk line" are skipped and add no entity. The layer
            // must not be null, because its Name is read before anything else.
            if (layer.Name == "Junk line")
            {
                return;
            }
            
            var startX = start.X;
            var startY = start.Y;
            var endX = end.X;
            var endY = end.Y;

            

            // The coordinates keep full double precision after unit conversion.
            var line1 = new Line(new netDxf.Vector3(DimensionScale(startX), DimensionScale(startY), 0), new netDxf.Vector3(DimensionScale(endX), DimensionScale(endY), 0));
            // The entity goes onto the layer the caller passes, so grouping in the output follows
            // the caller's choice of layer.
            line1.Layer = layer;
            
            document_.AddEntity(line1);
        }

        /// <summary>
        /// The z value bypasses DimensionScale, so only x, y and radius change units.
        /// </summary>
        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            // Centre and radius get the DimensionScale unit conversion, like lines and rectangles.
            var circle = new Circle(new netDxf.Vector3(DimensionScale(x), DimensionScale(y), z), DimensionScale(radius));
            circle.Layer = layer;
            
            document_.AddEntity(circle);
        }

    
        /// <summary>
        /// Converts a base-unit value into the settings unit in two steps: the measurement-to-text
        /// converter formats the value, and the text-to-measurement converter parses that text. The
        /// result is whatever that pair of converters agrees on.
        /// </summary>
        private double DimensionScale(double x)
        {
            var valStr = convertMeasurementToText_.ConvertBaseMeasureToString(x);
            return convertTextToMeasurement_.ConvertTextToSettingsMeasurement(valStr);
        }
    }
}
