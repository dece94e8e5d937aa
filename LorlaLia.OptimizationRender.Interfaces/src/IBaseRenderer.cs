/*
 * The drawing surface that higher-level renderers call for every primitive, so one drawing routine
 * can draw a screen preview or a netDxf drawing. Most calls take an offset and a line placement
 * instead of pre-shifted coordinates, which leaves translation and line positioning to the
 * implementation. The solid-line and circle calls also take a sheet size and a netDxf layer.
 * GetTextHeight and GetTextWidth let callers measure a label before they place it with DrawLabel.
 */
using System.Collections.Generic;
using System.Windows.Media;

using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;

using netDxf.Tables;

namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Interface that is used for drawing.
    /// The interface can draw rectangles, lines, circles and labels, and give info about text measurements.
    /// </summary>
    public interface IBaseRenderer
    {
        double SheetSideDimensionOffset { get; }

        IOptimizationRenderSettings OptimizationRenderSettings { get; }
        /// <summary>
        /// Draws the sheet (a rectangle).
        /// </summary>
        void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour);
        void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour);

        /// <summary>
        /// rotated defaults to false, so callers that leave it out get the unrotated dash layout.
        /// </summary>
        void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false);
        void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer);
        void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer);
        void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, Color fillColour);
        void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize, Color fillColour);
        double GetTextHeight(string text, double fontSize);
        double GetTextWidth(string text, double fontSize);
    }
}
