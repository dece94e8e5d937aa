/*
 * Turns the solid lines of a drawn cutting layout into leveled cut records on an ArdisDocument and
 * ignores every other drawing call. Each DrawSolidLine call decides whether the line stays on the
 * current level, moves one level deeper or restarts at level 0. That choice depends on the line's
 * direction and on whether its end lines up with the previous line's end. The cut, its level and
 * an optional reset marker then go to AddCutWithReturn. The level, the previous cut and the
 * previous end point persist across calls, so lines must arrive in cutting order.
 */
using System.Collections.Generic;
using netDxf.Tables;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender.BaseRenderers.Ardis
{
    public class ArdisBaseRenderer : IBaseRenderer
    {
        /// <summary>
        /// Receives every cut and holds the output text and the last cut per level.
        /// </summary>
        private readonly ArdisDocument _document;
        private readonly OptimizationRenderSettings _settings;

        /// <summary>
        /// Current cut level, starting at 0; its remainder by 2 picks which axis test applies to
        /// the next line.
        /// </summary>
        private int _iteration;
        /// <summary>
        /// Null only before the first line drawn, so it serves as the first-call flag.
        /// </summary>
        private ICut _previousCut;

        /// <summary>
        /// End point of the last line, compared with the next line's end to choose between
        /// deepening and restarting.
        /// </summary>
        private IRenderPoint _previousEndPoint;


        public ArdisBaseRenderer(ArdisDocument document,double offsetTop,double offsetLeft, double scale,double sheetWidth)
        {
            // Every setting except offset, scale and sheet width is fixed here rather than taken
            // from the caller.
            _settings = new OptimizationRenderSettings();
            _document = document;           
            _settings.Offset = new RenderPoint(offsetLeft, offsetTop);
            _settings.InvertY = true;
            _settings.ContainerHeight = 0;
            _settings.SheetWidth = sheetWidth;
            _settings.Scale = scale;
            _settings.Orientation = RenderOrientation.Vertical;
            _settings.LinePlacement = RenderLinePlacement.Middle;
            _iteration = 0;

        }

        public IOptimizationRenderSettings OptimizationRenderSettings => _settings;

        public double SheetSideDimensionOffset => 0;

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize,
            System.Windows.Media.Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                RenderTextVerticalBehavior.GrowEquallyUpAndDown, fillColour);
        }

        /// <summary>
        /// No text is ever written to the output, so both measurements are always zero.
        /// </summary>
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
            // Do nothing - container size not specified in Ardis generation
        }

        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, System.Windows.Media.Color fillColour)
        {
            
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern,
            RenderLinePlacement linePlacement, bool rotated = false)
        {
            
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine,
            RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            var resetDictionary = -1;
            if (_previousCut != null)
            {
                // The remainder is 0 for even levels and 1 for odd levels; only the value 1
                // selects the first pair of checks below.
                var resultModulus = _iteration % 2;
                // A line whose start and end differ on the tested axis leaves the current level; a
                // line that passes the test keeps the level unchanged.
                if (((resultModulus == 1) && !IsHorizantalLine(start, end)) ||
                    ((resultModulus != 1) && !IsVerticalLine(start, end)))
                {
                    var lineIsAligned = (resultModulus == 1)
                        ? IsHorizantallyAligned(end, _previousEndPoint)
                        : IsVerticallyAligned(end, _previousEndPoint);

                    // Example: at level 0, a line whose end has the same Y as the previous end
                    // moves to level 1; otherwise the layout restarts at level 0 and level 1's
                    // reference cut is cleared.
                    if (lineIsAligned) _iteration++;
                    else
                    {
                        _iteration = 0;
                        resetDictionary = _iteration + 1;                        
                    }
                }
            }
            else
            {
                // The first line always goes to level 0 with no reset.
                _previousCut = new Cut(0, 0, 0,0, renderLine.LineThickness);
            }
            var cut = new Cut(start.X, start.Y, end.X, end.Y, renderLine.LineThickness);
            // The document returns the cut it was given, so this stores the new line as the
            // previous cut.
            _previousCut = _document.AddCutWithReturn(cut, _iteration, resetDictionary);
            _previousEndPoint = end;
        }

        private bool IsVerticallyAligned(IRenderPoint current, IRenderPoint previous)
        {
            return current.Y == previous.Y;
        }

        private bool IsVerticalLine(IRenderPoint start, IRenderPoint end)
        {
            return start.Y == end.Y;
        }


        private bool IsHorizantallyAligned(IRenderPoint current, IRenderPoint previous)
        {
            return current.X == previous.X;
        }

        private bool IsHorizantalLine(IRenderPoint start, IRenderPoint end)
        {
            return start.X == end.X;
        }

        public void DrawCircle(float left, float top, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            // Do nothing - no circles marked in Ardis
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation,
            RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, System.Windows.Media.Color fillColour)
        {
          // Do nothing
        }
    }
}
