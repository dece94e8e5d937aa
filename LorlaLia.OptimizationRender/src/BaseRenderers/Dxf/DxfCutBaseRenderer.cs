/*
 * Writes the cut geometry of an optimized sheet into a DXF document. Solid lines become netDxf
 * Line entities and holes become Circle entities, each on the layer the caller passes. Every point
 * goes through the injected normalizer using the shared render settings, which the constructor
 * sets to unit scale, zero offset and north orientation, and whose Y direction it flips. On a
 * trimmed sheet, lines on the "SliceCenter" layer first have their start pulled back by the line
 * thickness: Y for vertical lines, then X for horizontal ones. Labels, rectangles and dash lines
 * add nothing, and text sizes are zero.
 */
using System.Collections.Generic;
using System.Windows.Media;
using LorlaLia.Dxf;
using LorlaLia.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using Line = netDxf.Entities.Line;
using Math = System.Math;

namespace LorlaLia.OptimizationRender.BaseRenderers.Dxf
{
    public class DxfCutBaseRenderer : IBaseRenderer
    {
        private readonly ILorlaLiaDxfDocument _dxfDocument;
        /// <summary>
        /// Used together with the text-to-measurement converter to round each line coordinate by
        /// turning it into measurement text and back.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly INormalizePointForRendering _normalizePointForRendering;

        public DxfCutBaseRenderer(ILorlaLiaDxfDocument document, IConvertMeasurementToText convertMeasurementToText,
                                  IConvertTextToMeasurement convertTextToMeasurement,
                                  IOptimizationRenderSettings optimizationRenderSettings,
                                  INormalizePointForRendering normalizePointForRendering, double containerHeight)
        {
            this._convertMeasurementToText = convertMeasurementToText;
            this._convertTextToMeasurement = convertTextToMeasurement;
            this._dxfDocument = document;
            _optimizationRenderSettings = optimizationRenderSettings;
            // The settings object is injected and changed in place, so these values also reach
            // every other holder of the same instance.
            _optimizationRenderSettings.ContainerHeight = containerHeight;
            // This toggles rather than sets, so two renderers built over one settings instance
            // leave InvertY at its starting value.
            _optimizationRenderSettings.InvertY = !_optimizationRenderSettings.InvertY;
            _optimizationRenderSettings.Orientation = RenderOrientation.Vertical;
            _optimizationRenderSettings.Offset = new RenderPoint(0, 0);
            _optimizationRenderSettings.Scale = 1;
            this._normalizePointForRendering = normalizePointForRendering;
        }

        public IOptimizationRenderSettings OptimizationRenderSettings
        {
            get { return _optimizationRenderSettings; }
        }

        public double SheetSideDimensionOffset
        {
            // Zero, so callers reserve no space beside the sheet for this output.
            get { return 0; }
        }

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize,
                                         Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                      RenderTextVerticalBehavior.GrowEquallyUpAndDown, fillColour);
        }

        public double GetTextHeight(string text, double fontSize)
        {
            // Labels are never drawn here, so any layout that measures text gets zero width and
            // height.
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
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine,
                                 IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine,
                                  RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            var sx = start.X;
            var sy = start.Y;
            var ex = end.X;
            var ey = end.Y;
            // Only slice-centre lines are adjusted. The Y step runs first, and the X step tests
            // the adjusted sy, so a line whose start and end are equal is shifted in Y only.
            if (layer.Name == "SliceCenter")
            {
                sy = CalcYSliceCenter(renderLine, sheetSize, sx, ex, ey, sy);
                sx = CalcXSliceCenter(renderLine, sheetSize, sy, ey, ex, sx);
            }
            // The offset passed is always zero, so placement comes only from the settings given to
            // the normalizer.
            var startNormalized =
                _normalizePointForRendering.Normalize(new RenderPoint(sx, sy), new RenderPoint(0, 0),
                                                      _optimizationRenderSettings);
            var endNormalized =
                _normalizePointForRendering.Normalize(new RenderPoint(ex, ey), new RenderPoint(0, 0),
                                                     _optimizationRenderSettings);

            // Math.Round without a mode rounds halves to even, so 12.5 becomes 12 and 13.5 becomes
            // 14; this gives whole base units before the text round trip.
            var xs = Math.Round(startNormalized.X);
            var ys = Math.Round(startNormalized.Y);
            var xe = Math.Round(endNormalized.X);
            var ye = Math.Round(endNormalized.Y);

            // Each coordinate goes through the measurement text format and back, then goes to the
            // netDxf vector at full double precision; Z is always 0.
            var line = new Line(new Vector3(RoundToCorrectNumberOfDecimalPoints(xs), RoundToCorrectNumberOfDecimalPoints(ys), 0),
                                new Vector3(RoundToCorrectNumberOfDecimalPoints(xe), RoundToCorrectNumberOfDecimalPoints(ye), 0))
            {
                Layer = layer
            };
            _dxfDocument.AddEntity(line);
        }

        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            // Only the centre is normalized; centre and radius are converted to the settings
            // measurement like line ends but not rounded the way they are, and z is unchanged.
            var p = _normalizePointForRendering.Normalize(new RenderPoint(x, y), new RenderPoint(0, 0),
                                                          _optimizationRenderSettings);

            var dxfArc = new Circle(new Vector3(RoundToCorrectNumberOfDecimalPoints(p.X), RoundToCorrectNumberOfDecimalPoints(p.Y), z), RoundToCorrectNumberOfDecimalPoints(radius)) {Layer = layer};
            _dxfDocument.AddEntity(dxfArc);
        }

        /// <summary>
        /// This applies only to horizontal lines, where Y is equal. The start moves left by the
        /// line thickness when it is off the left edge (sx not 0) and either the line is shorter
        /// than the trimmed width or the sheet has a left trim. Example: (600,300) to (2000,300)
        /// with trimmed width 2800 and thickness 4 has length 1400, not 2800, so sx becomes 596.
        /// </summary>
        static private double CalcXSliceCenter(IRenderLine renderLine, ISheetSize sheetSize, double sy, double ey, double ex, double sx)
        {
            if (sy == ey)
            {
                var trimmedWidth = ex - sx;
                var hasWidthToTrim = trimmedWidth != sheetSize.TrimmedWidth && sx != 0.0;
                var hasTrimLeft = sheetSize.Trim.Left > 0 && sx != 0.0;
                if (hasWidthToTrim || hasTrimLeft)
                {
                    sx = sx - renderLine.LineThickness;
                }
            }
            return sx;
        }

        /// <summary>
        /// This is the vertical counterpart: for equal X, the start moves down by the line
        /// thickness when sy is not 0 and either the length differs from the trimmed length or a
        /// bottom trim exists. A line starting at 0, and any end point, is left unchanged.
        /// </summary>
        static private double CalcYSliceCenter(IRenderLine renderLine, ISheetSize sheetSize, double sx, double ex, double ey, double sy)
        {
            if (sx == ex)
            {
                    var trimmedLength = ey - sy;
                    var hasLengthToTrim = trimmedLength != sheetSize.TrimmedLength && sy != 0.0;
                    var hasTrimBottom = sheetSize.Trim.Bottom > 0 && sy != 0.0;
                    if (hasLengthToTrim || hasTrimBottom)
                    {
                        sy = sy - renderLine.LineThickness;
                    }
            }
            return sy;
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize,
                              RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior,
                              RenderTextVerticalBehavior verticalBehavior, Color fillColour)
        {
        }

        /// <summary>
        /// The value is converted to text and back, so the result keeps only the precision that
        /// text form holds and is expressed in the settings measurement.
        /// </summary>
        private double RoundToCorrectNumberOfDecimalPoints(double measureInBaseMeasurements)
        {
            var measureString = _convertMeasurementToText.ConvertBaseMeasureToString(measureInBaseMeasurements);
            var returnMeasureInBaseMeasurement = _convertTextToMeasurement.ConvertTextToSettingsMeasurement(measureString);
            return returnMeasureInBaseMeasurement;
        }
    }
}
