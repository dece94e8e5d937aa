/*
 * Collects saw cuts for a Cix document: each solid line becomes a Cut built from its raw start and
 * end coordinates and the line thickness, and is appended to the document. The renderer builds its
 * own settings from the constructor arguments, with Y inverted, north orientation and bottom line
 * placement. Those settings are exposed to callers, but DrawSolidLine does not apply them.
 * Circles, labels, rectangles and dash lines add nothing, and text sizes and the side dimension
 * offset are zero.
 */
using System.Collections.Generic;
using System.Windows.Media;
using LorlaLia.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using netDxf.Tables;

namespace LorlaLia.OptimizationRender.BaseRenderers.Cix
{
    public class CixBaseRenderer : IBaseRenderer
    {
        private readonly CixDocument _document;
        private readonly OptimizationRenderSettings _optimizationRenderSettings;

        public CixBaseRenderer(CixDocument document, double offsetTop, double offsetLeft, double scale, double sheetWidth)
        {
            // The settings are created here rather than injected, so these values stay private to
            // this renderer instance.
            _optimizationRenderSettings = new OptimizationRenderSettings();
            _document = document;
            // The point is built as (left, top), so offsetLeft is the X offset and offsetTop is
            // the Y offset.
            _optimizationRenderSettings.Offset = new RenderPoint(offsetLeft, offsetTop);
            _optimizationRenderSettings.InvertY = true;
            _optimizationRenderSettings.ContainerHeight = 0;
            _optimizationRenderSettings.SheetWidth = sheetWidth;
            _optimizationRenderSettings.Scale = scale;
            _optimizationRenderSettings.Orientation = RenderOrientation.Vertical;
            _optimizationRenderSettings.LinePlacement = RenderLinePlacement.Middle;
        }

        public IOptimizationRenderSettings OptimizationRenderSettings
        {
            get { return _optimizationRenderSettings; }
        }

        public double SheetSideDimensionOffset
        {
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
            // Coordinates go in exactly as given: offset, layer, placement and sheet size are not
            // used, and the line thickness is passed as the cut's last argument.
            var cut = new Cut(start.X, start.Y, end.X, end.Y, renderLine.LineThickness);
            _document.AddCut(cut);
        }

        /// <summary>
        /// Holes produce no cut; the call returns without touching the document.
        /// </summary>
        public void DrawCircle(float left, float top, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine,
                               Layer layer)
        {
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize,
                              RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior,
                              RenderTextVerticalBehavior verticalBehavior, Color fillColour)
        {
        }
    }
}
