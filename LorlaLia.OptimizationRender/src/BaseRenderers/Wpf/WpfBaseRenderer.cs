/*
 * Draws rectangles, solid and dashed lines, circles and text labels as WPF shapes on one Canvas,
 * and measures text. Each draw call converts its input coordinates through injected normalizers,
 * which read scale, orientation and line placement from the shared settings object. It then builds
 * a Shape or TextBlock, places it through Canvas.SetLeft/SetTop or its line end points, and
 * appends it to the canvas children, so later calls paint over earlier ones. The line methods
 * overwrite LinePlacement on the shared settings for the length of the call and put the old value
 * back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using netDxf;
using netDxf.Tables;
using LorlaLia.Measurements;
using Layer = netDxf.Tables.Layer;

namespace LorlaLia.OptimizationRender.BaseRenderers.Wpf
{
    /// <summary>
    /// Keeps no drawing state of its own besides the target canvas; everything drawn lives in the
    /// canvas children collection.
    /// </summary>
    public class WpfBaseRenderer : IWpfBaseRenderer, IBaseRenderer
    {
        private readonly Canvas _displayCanvas;
        private readonly INormalizeRect _normalizeRect;
        private readonly INormalizePointForRendering _normalizePointForRendering;

        /// <summary>
        /// Shared and mutable: the line drawing methods write LinePlacement on it, and the
        /// normalizers read it.
        /// </summary>
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;

        public WpfBaseRenderer(Canvas displayCanvas, INormalizeRect normalizeRect, INormalizePointForRendering normalizePointForRendering, IOptimizationRenderSettings optimizationRenderSettings)
        {
            _displayCanvas = displayCanvas;
            _normalizeRect = normalizeRect;
            _normalizePointForRendering = normalizePointForRendering;
            _optimizationRenderSettings = optimizationRenderSettings;
           }

        public IOptimizationRenderSettings OptimizationRenderSettings { get { return _optimizationRenderSettings; } }

        /// <summary>
        /// The container is drawn exactly like any other rectangle, with no separate styling here.
        /// </summary>
        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            DrawRectangle(renderRect, renderLine, fillColour);
        }

        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // Normalization comes before shape creation so that the thickness adjustment for the
            // line placement is already part of the width, height and position.
            renderRect = new NormalizeWpfRectangleForRendering(_normalizeRect).Normalize(renderRect, renderLine.LineThickness, this);
            Rectangle rectangle = CreateRectangle(renderRect, renderLine, fillColour);
            _displayCanvas.Children.Add(rectangle);
        }

        private static Rectangle CreateRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            Rectangle r = new Rectangle();
            // Layout rounding is off so fractional scaled coordinates are not snapped to whole
            // device pixels.
            r.UseLayoutRounding = false;
            r.Width = renderRect.Width;
            // The rectangle's Length becomes the WPF Height, so Length is the extent along the
            // canvas Y axis.
            r.Height = renderRect.Length;
            r.Stroke = new SolidColorBrush(renderLine.LineColour);
            r.StrokeThickness = renderLine.LineThickness;
            r.Fill = new SolidColorBrush(fillColour);
            Canvas.SetLeft(r, renderRect.X);
            Canvas.SetTop(r, renderRect.Y);
            return r;
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine,
            IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
               // The placement is swapped into the shared settings because the line normalizer
               // reads it from there rather than taking it as an argument; it is restored after
               // the shape is added.
               var oldPlacement = _optimizationRenderSettings.LinePlacement;
            _optimizationRenderSettings.LinePlacement = linePlacement;

            // Start and end, shifted by the offset and adjusted for thickness, become canvas
            // coordinates for the line.
            var normalizedLine = new NormalizeLineForRendering(_normalizePointForRendering).Normalize(new RenderGrid(start, end), offset, renderLine.LineThickness, OptimizationRenderSettings);

            var line = CreateLine(normalizedLine, renderLine, dashPattern);

            int index = _displayCanvas.Children.Add(line);

            _optimizationRenderSettings.LinePlacement = oldPlacement;
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine,
            RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            var oldPlacement = _optimizationRenderSettings.LinePlacement;
            _optimizationRenderSettings.LinePlacement = linePlacement;

            // Same normalization as the dashed line, using the placement set just above.
            var normalizedLine = new NormalizeLineForRendering(_normalizePointForRendering).Normalize(new RenderGrid(start, end), offset, renderLine.LineThickness, OptimizationRenderSettings);

            var line = CreateLine(normalizedLine, renderLine);

            int index = _displayCanvas.Children.Add(line);
            
            _optimizationRenderSettings.LinePlacement = oldPlacement;
        }

        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            Ellipse ellipse = new Ellipse();
            ellipse.StrokeThickness = renderLine.LineThickness;
            ellipse.Stroke = new SolidColorBrush(renderLine.LineColour);
            ellipse.Width = radius * 2;
            ellipse.Height = radius * 2;

            // The default anchor is the top-left of the circle's bounding box, e.g. centre (10,
            // 20) with radius 3 gives (7, 17).
            float ax = x - radius;
            float ay = y - radius;
            
            // In Horizontal orientation the X anchor moves to the other side of the centre, x +
            // radius, so centre (10, 20) with radius 3 gives (13, 17) before normalization.
            if (_optimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
            {
                ax = x + radius;
                ay = y - radius;             
            }

            // A zero offset is passed, so only the transform driven by the settings applies to the
            // anchor.
            var near = _normalizePointForRendering.Normalize(new RenderPoint(ax, ay), new RenderPoint(0, 0), _optimizationRenderSettings);

            Canvas.SetLeft(ellipse, near.X);
            Canvas.SetTop(ellipse, near.Y);

            _displayCanvas.Children.Add(ellipse);
        }

        private static Line CreateLine(IRenderGrid renderLine, IRenderLine renderer)
        {
            Line line = new Line();
            line.X1 = renderLine.Start.X;
            line.Y1 = renderLine.Start.Y;
            line.X2 = renderLine.End.X;
            line.Y2 = renderLine.End.Y;
            line.StrokeThickness = renderer.LineThickness;
            line.Stroke = new SolidColorBrush(renderer.LineColour);
            return line;
        }

        private static Line CreateLine(IRenderGrid renderLine, IRenderLine renderer, IEnumerable<double> pattern)
        {
            Line line = new Line();
            line.X1 = renderLine.Start.X;
            line.Y1 = renderLine.Start.Y;
            line.X2 = renderLine.End.X;
            line.Y2 = renderLine.End.Y;
            line.StrokeThickness = renderer.LineThickness;
            // The pattern is materialized once so it can be counted and then enumerated again.
            var slot = pattern.ToList();
            // An empty pattern still adds a line to the canvas, but one that is invisible.
            if (slot.Count == 0)
            {
                line.Stroke = Brushes.Transparent;
            }
            else
            {
                line.Stroke = new SolidColorBrush(renderer.LineColour);
                // WPF dash lengths are multiples of StrokeThickness; halving each entry means a
                // pattern of 4, 2 at thickness 2 yields dashes of 4 and gaps of 2 units.
                line.StrokeDashArray = new DoubleCollection(slot.Select(p => p*0.5));
            }
            return line;
        }

        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, Color fillColour)
        {
            // The block is measured and arranged when it is created, so ActualWidth and
            // ActualHeight are already valid here even though it is not yet on the canvas.
            TextBlock textBlock = CreateTextBlock(text, fontSize, fillColour);

            var normalizedPoint = new NormalizeTextForRendering().Normalize(textOrientation, horizontalBehavior, verticalBehavior, start, offset.X, offset.Y, textBlock.ActualWidth, textBlock.ActualHeight, OptimizationRenderSettings);
            // The rotation uses the default transform origin, the block's top-left corner, which
            // is the point the normalizer computes.
            textBlock.RenderTransform = new RotateTransform(normalizedPoint.Angle);

            Canvas.SetLeft(textBlock, normalizedPoint.Point.X);
            Canvas.SetTop(textBlock, normalizedPoint.Point.Y);
            int index = _displayCanvas.Children.Add(textBlock);
        }

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize, Color fillColour)
        {
            // A zero offset with both grow-equally behaviours centres the text on start.
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight, RenderTextVerticalBehavior.GrowEquallyUpAndDown, fillColour);
        }

        private static TextBlock CreateTextBlock(string text, double fontSize, Color fillColour)
        {
            TextBlock txtBlock = new TextBlock();
            // NaN width and height mean auto size, so the block sizes itself to its text.
            txtBlock.Width = double.NaN;
            txtBlock.Height = double.NaN;
            txtBlock.TextAlignment = TextAlignment.Center;
            txtBlock.VerticalAlignment = VerticalAlignment.Center;
            txtBlock.Text = text;
            txtBlock.FontSize = fontSize;
            txtBlock.Foreground = new SolidColorBrush(fillColour);
            // Measuring against infinite space gives the text its natural size without wrapping;
            // Arrange then fills in ActualWidth and ActualHeight.
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            txtBlock.Arrange(new Rect(txtBlock.DesiredSize));
            txtBlock.FontFamily = new FontFamily("");
            return txtBlock;
        }

        /// <summary>
        /// Measures the text with the same steps as CreateTextBlock and returns the arranged
        /// height; the block is never added to the canvas.
        /// </summary>
        public double GetTextHeight(string text, double fontSize)
        {
            var txtBlock = new TextBlock();
            txtBlock.Width = double.NaN;
            txtBlock.Height = double.NaN;
            txtBlock.TextAlignment = TextAlignment.Center;
            txtBlock.VerticalAlignment = VerticalAlignment.Center;
            txtBlock.Text = text;
            txtBlock.FontSize = fontSize;
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            txtBlock.Arrange(new Rect(txtBlock.DesiredSize));
            return txtBlock.ActualHeight;
        }

        /// <summary>
        /// Width counterpart of GetTextHeight, using identical measuring steps.
        /// </summary>
        public double GetTextWidth(string text, double fontSize)
        {
            var txtBlock = new TextBlock();
            txtBlock.Width = double.NaN;
            txtBlock.Height = double.NaN;
            txtBlock.TextAlignment = TextAlignment.Center;
            txtBlock.VerticalAlignment = VerticalAlignment.Center;
            txtBlock.Text = text;
            txtBlock.FontSize = fontSize;
            txtBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            txtBlock.Arrange(new Rect(txtBlock.DesiredSize));
            return txtBlock.ActualWidth;
        }

        /// <summary>
        /// This renderer always reports zero.
        /// </summary>
        public double SheetSideDimensionOffset
        {
            get
            {
                return 0d;
            }
        }
    }
}
