/*
 * Writes panel layouts into a DXF document as entities. Rectangles become closed four-vertex
 * polylines, solid lines become line entities on the given layer, and circles become circle
 * entities. Positions go through the injected point normalizer with the shared render settings,
 * which the constructor rewrites for unscaled, unrotated output with no offset. Rectangle and line
 * coordinates are then converted from the base unit to the configured unit. Labels, dashed lines
 * and the container rectangle add no entities.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using LorlaLia.Dxf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Domain.Grooving.Interfaces;
using netDxf;
using netDxf.Entities;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using netDxf.Tables;
using netDxf.Header;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers.Dxf
{
    public class DxfPanelBaseRenderer : IBaseRenderer
    {
        /// <summary>
        /// Target document; each drawing call appends its entities here.
        /// </summary>
        private readonly ILorlaLiaDxfDocument _document;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly INormalizePointForRendering _normalizePointForRendering;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;

        /// <summary>
        /// The settings object is changed in place, so every other holder of it sees these values.
        /// InvertY is toggled rather than set, so it ends as the opposite of what the caller passed
        /// in; scale 1 and a zero offset keep coordinates in layout units.
        /// </summary>
        public DxfPanelBaseRenderer(ILorlaLiaDxfDocument document, IConvertMeasurementToText convertMeasurementToText, 
            IConvertTextToMeasurement convertTextToMeasurement, IOptimizationRenderSettings optimizationRenderSettings,
            INormalizePointForRendering normalizePointForRendering, double containerHeight)
        {
            _document = document;
            _optimizationRenderSettings = optimizationRenderSettings;
            _normalizePointForRendering = normalizePointForRendering;

            _optimizationRenderSettings.ContainerHeight = containerHeight;
            _optimizationRenderSettings.InvertY = !_optimizationRenderSettings.InvertY;
            _optimizationRenderSettings.Orientation = RenderOrientation.Vertical;
            _optimizationRenderSettings.Offset = new RenderPoint(0, 0);
            _optimizationRenderSettings.Scale = 1;

            _convertMeasurementToText = convertMeasurementToText;
            _convertTextToMeasurement = convertTextToMeasurement;
        }

        public IOptimizationRenderSettings OptimizationRenderSettings
        {
            get
            {
                return _optimizationRenderSettings;
            }
        }

        public double SheetSideDimensionOffset
        {
            get
            {
                return 0;
            }
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text,
            double fontSize, RenderOrientation textOrientation,
            RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior,
            Color fillColour)
        {
        }

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text,
            double fontSize, Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                RenderTextVerticalBehavior.GrowEquallyUpAndDown, fillColour);
        }

        public double GetTextHeight(string text, double fontSize)
        {
            return 0;
        }

        public double GetTextWidth(string text, double fontSize)
        {
            return 0;
        }

        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            
        }

        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // Only the top-left corner is normalized; width and length are added afterwards in
            // layout units.
            var normalize = _normalizePointForRendering.Normalize(new RenderPoint(renderRect.X, renderRect.Y), new RenderPoint(0, 0), _optimizationRenderSettings);

            // With InvertY, the bottom edge lies Length below the corner: Y 500 and Length 300
            // give 200; without it, they give 800.
            var bottom = _optimizationRenderSettings.InvertY ? normalize.Y - renderRect.Length : normalize.Y + renderRect.Length;

            // Each coordinate is converted to the configured unit after the sums, so the
            // conversion works on final positions.
            var pvTopLeft = new PolylineVertex(ChangeUnitOfMeasure(normalize.X), ChangeUnitOfMeasure(normalize.Y), 0);
            var pvTopRight = new PolylineVertex(ChangeUnitOfMeasure(normalize.X + renderRect.Width), ChangeUnitOfMeasure(normalize.Y), 0);
            var pvBottomRight = new PolylineVertex(ChangeUnitOfMeasure(normalize.X + renderRect.Width), ChangeUnitOfMeasure(bottom), 0);
            var pvBottomLeft = new PolylineVertex(ChangeUnitOfMeasure(normalize.X), ChangeUnitOfMeasure(bottom), 0);

            var pv = new List<PolylineVertex>()
            {
                pvTopLeft,
                pvTopRight,
                pvBottomRight,
                pvBottomLeft
            };

            // true closes the polyline, joining bottom-left back to top-left.
            var p = new Polyline(pv, true);

            _document.AddEntity(p);
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset,
            IRenderLine renderLine, IEnumerable<double> dashPattern,
            RenderLinePlacement linePlacement, bool rotated = false)
        {
            
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset,
            IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            // Lines on the groove centreline layer are left out of the DXF entirely.
            if (layer.Name == Constants.GrooveCenterline)
            {
                return;
            }

            double startX = start.X;
            double startY = start.Y;
            double endX = end.X;
            double endY = end.Y;

            var normalizeStart = _normalizePointForRendering.Normalize(new RenderPoint(startX, startY), new RenderPoint(0, 0), _optimizationRenderSettings);
            var normalizeEnd = _normalizePointForRendering.Normalize(new RenderPoint(endX, endY), new RenderPoint(0, 0), _optimizationRenderSettings);

            // Normalized ends are rounded to whole base units before conversion; Math.Round rounds
            // halves to even, so 12.5 gives 12 and 13.5 gives 14.
            startX = Math.Round(normalizeStart.X);
            startY = Math.Round(normalizeStart.Y);
            endX = Math.Round(normalizeEnd.X);
            endY = Math.Round(normalizeEnd.Y);

            // The line keeps the caller's layer, so layer-based filtering in the DXF follows the
            // caller's choice.
            var line = new Line(new Vector3(ChangeUnitOfMeasure(startX), ChangeUnitOfMeasure(startY), 0),
                new Vector3(ChangeUnitOfMeasure(endX), ChangeUnitOfMeasure(endY), 0))
            {
                Layer = layer
            };

            _document.AddEntity(line);
        }

        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize,
            IRenderLine renderLine, Layer layer)
        {
            // The centre is normalized like other points; centre and radius are converted to the
            // configured unit, z goes to the circle as passed, and the entity takes the caller's layer.
            var normalize = _normalizePointForRendering.Normalize(new RenderPoint(x, y), new RenderPoint(0, 0), _optimizationRenderSettings);

            var circle = new Circle(new Vector3(ChangeUnitOfMeasure(normalize.X), ChangeUnitOfMeasure(normalize.Y), z), ChangeUnitOfMeasure(radius));

            circle.Layer = layer;

            _document.AddEntity(circle);
        }

        /// <summary>
        /// Converts by round-tripping through text: the value is formatted in the base measure,
        /// then parsed as the settings measure, so the result carries only the precision that the
        /// text format keeps.
        /// </summary>
        private double ChangeUnitOfMeasure(double numericDouble)
        {
            var stringValue = _convertMeasurementToText.ConvertBaseMeasureToString(numericDouble);

            return _convertTextToMeasurement.ConvertTextToSettingsMeasurement(stringValue);
        }
    }
}
