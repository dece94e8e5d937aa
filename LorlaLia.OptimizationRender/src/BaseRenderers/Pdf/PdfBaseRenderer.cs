/*
 * Renders sheet layouts onto a PDF content stream through iTextSharp. Every drawing call converts
 * layout coordinates to page points the same way: it scales them first. When the orientation is
 * horizontal it rotates them by -90 degrees and lifts them by the scaled sheet width. It then flips
 * Y against the container height and adds the page offset. Line thicknesses are multiplied by a
 * fixed 0.19 and font sizes by 0.3, and the text-measuring methods use the same factors, so labels
 * can be sized before they are drawn. Stroke colour, fill colour and dash pattern live on the
 * shared content byte, so methods reset what they change where later calls would inherit it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Numbers;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using netDxf.Tables;
using Font = iTextSharp.text.Font;

namespace LorlaLia.OptimizationRender.BaseRenderers.Pdf
{
    public class PdfBaseRenderer : IBaseRenderer
    {
        /// <summary>
        /// Shared PDF content stream that receives all paths, colours and text, so graphics state
        /// set by one call carries into the next unless it is reset.
        /// </summary>
        private readonly PdfContentByte _content;
        private readonly INormalizeRect _normalizeRect;
        private readonly IBaseFontFactory _baseFontFactory;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;

        public PdfBaseRenderer(PdfContentByte content, double offsetTop, double offsetLeft, double scale,
            double containerHeight, double sheetHeight, double sheetWidth, INormalizeRect normalizeRect,
            IBaseFontFactory baseFontFactory)
        {
            // Settings are created here rather than injected, so the assignments below are the
            // renderer's whole configuration; InvertY is true because PDF page coordinates grow
            // upward from the bottom-left corner.
            _optimizationRenderSettings = new OptimizationRenderSettings();

            _content = content;
            _normalizeRect = normalizeRect;
            _baseFontFactory = baseFontFactory;

            // Offset is stored as (left, top); NormalizePoint and NormalizedLinePoints add it
            // last, after flipping Y.
            _optimizationRenderSettings.Offset = new RenderPoint(offsetLeft, offsetTop);
            _optimizationRenderSettings.InvertY = true;
            _optimizationRenderSettings.ContainerHeight = containerHeight;
            _optimizationRenderSettings.SheetHeight = sheetHeight;
            _optimizationRenderSettings.SheetWidth = sheetWidth;
            _optimizationRenderSettings.Scale = scale;
            _optimizationRenderSettings.Orientation = RenderOrientation.Vertical;
            // Default placement exposed through OptimizationRenderSettings; the line methods use
            // the placement passed to them instead.
            _optimizationRenderSettings.LinePlacement = RenderLinePlacement.Middle;
        }

        public IOptimizationRenderSettings OptimizationRenderSettings
        {
            get { return _optimizationRenderSettings; }
        }

        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            DrawRectangle(renderRect, renderLine, fillColour);
        }

        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, Color fillColour)
        {
            // Stroke width in PDF points: a LineThickness of 1 becomes 0.19, and 2 becomes 0.38.
            var thickness = Convert.ToSingle(renderLine.LineThickness*MillimetreToThousandPointScale);

            // The rectangle is replaced by its page-space version; the normalizer receives the
            // stroke thickness and this renderer, whose settings hold the scale, offset and Y
            // flip.
            renderRect = new NormalizeRectangleForRendering(_normalizeRect).Normalize(renderRect, thickness, this);

            _content.SetLineWidth(thickness);
            // Colour components are the WPF scRGB floats (0 to 1), passed straight to BaseColor.
            _content.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG,
                renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            _content.SetColorFill(new BaseColor(fillColour.ScR, fillColour.ScG, fillColour.ScB, fillColour.ScA));
            _content.Rectangle((float) renderRect.X, (float) renderRect.Y,
                (float) renderRect.Width, (float) renderRect.Length);
            // FillStroke paints the interior and then the outline in one operation, so the outline
            // lies over the fill.
            _content.FillStroke();

            //need to clear fill colour otherwise repeated calls to this function may alter the colour of any other entities they draw.
            _content.SetColorFill(new BaseColor(0, 0, 0, 255));
        }

        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset,
            IRenderLine renderLine, IEnumerable<double> dashPattern,
            RenderLinePlacement linePlacement, bool rotated = false)
        {
            var thickness = Convert.ToSingle(renderLine.LineThickness*MillimetreToThousandPointScale);

            //HACK apply left and bottom shift to account for thicker borders which fall on sheet boundaries.
            //We will later mirror these shifts in the pdf creator HACK.
            var grid = NormalizedLinePoints(start.X, start.Y, end.X, end.Y, offset.X, offset.Y, thickness, linePlacement);
            // Start and end now hold page coordinates, including the per-call offset and the
            // half-thickness placement shift.
            start = new RenderPoint(grid.Start.X, grid.Start.Y);
            end = new RenderPoint(grid.End.X, grid.End.Y);

            // The path is built before the stroke colour and dash are set; all of these take
            // effect when Stroke runs.
            _content.SetLineWidth(thickness);
            _content.MoveTo((float) start.X, (float) start.Y);
            _content.LineTo((float) end.X, (float) end.Y);
            _content.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG,
                renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            // A null pattern becomes empty, which gives an empty dash array, and in PDF an empty
            // dash array strokes a solid line.
            dashPattern = dashPattern ?? new DoubleCollection();

            // Dash lengths are halved: a pattern {6, 3} becomes {3, 1.5}.
            var dashes = Array.ConvertAll(dashPattern.ToArray(), c => (float) (c*0.5));

            //Rotate dash distances depending on page size (if text is horizontal all dashes should be longer (lines are transposed)
            if (rotated)
            {
                // When rotated, each length is further divided by three, so {6, 3} ends as {1,
                // 0.5}.
                for (int i = 0; i < dashes.Count(); i++)
                {
                    dashes[i] = dashes[i]/3;
                }
            }

            // Phase 0 starts the pattern with a dash at the line's start point.
            _content.SetLineDash(dashes, 0);
            _content.Stroke();
            // Resets to a solid pattern so later strokes on this content stream are not dashed.
            _content.SetLineDash(1);
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset,
            IRenderLine renderLine, RenderLinePlacement linePlacement, ISheetSize sheetSize, Layer layer)
        {
            // Uses the same thickness conversion and point normalization as DrawDashLine, but sets
            // no dash pattern, so it relies on the pattern having been left solid.
            var thickness = Convert.ToSingle(renderLine.LineThickness*MillimetreToThousandPointScale);

            var grid = NormalizedLinePoints(start.X, start.Y, end.X, end.Y, offset.X, offset.Y, thickness, linePlacement);
            start = new RenderPoint(grid.Start.X, grid.Start.Y);
            end = new RenderPoint(grid.End.X, grid.End.Y);

            _content.SetLineWidth(thickness);
            _content.MoveTo((float) start.X, (float) start.Y);
            _content.LineTo((float) end.X, (float) end.Y);
            _content.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG,
                renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            _content.Stroke();
        }

        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize,
            IRenderLine renderLine, Layer layer)
        {
            // The radius is scaled but not offset or rotated; a radius of 50 at scale 0.2 gives 10
            // points.
            var normalizedRadius = radius*OptimizationRenderSettings.Scale;

            var thickness = Convert.ToSingle(renderLine.LineThickness*MillimetreToThousandPointScale);

            // The centre goes through NormalizePoint, which has no per-call offset and no
            // half-thickness shift, unlike line ends.
            var normalizedPoint = NormalizePoint(x, y);

            _content.Circle((float) normalizedPoint.X, (float) normalizedPoint.Y, (float) normalizedRadius);
            _content.SetLineWidth(thickness);
            _content.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG,
                renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            _content.Stroke();
        }

        /// <summary>
        /// Maps one layout point to page space. Example with Scale 0.5, ContainerHeight 800 and
        /// Offset (10, 20): vertical (100, 50) scales to (50, 25), flips to 800 - 40 - 25 = 735,
        /// then offsets to (60, 755).
        /// </summary>
        private IRenderPoint NormalizePoint(float x, float y)
        {
            double X = x;
            double Y = y;

            var p = new RenderPoint(0, 0);

            X = X*OptimizationRenderSettings.Scale;
            Y = Y*OptimizationRenderSettings.Scale;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
            {
                var point = new Point(X, Y);

                // A -90 degree WPF rotation maps (x, y) to (y, -x); adding the scaled sheet width
                // makes Y positive again, so (50, 25) with SheetWidth 2000 becomes (25, 1000 - 50
                // = 950).
                var rotateTransform = new RotateTransform(-90);

                var transpose = rotateTransform.Transform(point);

                p.X = transpose.X;
                p.Y = transpose.Y + (OptimizationRenderSettings.SheetWidth*OptimizationRenderSettings.Scale);
            }
            else
            {
                p.X = X;
                p.Y = Y;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                // Subtracting twice Offset.Y here and adding it once below leaves Y =
                // ContainerHeight - Offset.Y - y, measured down from the top margin.
                p.Y =
                    OptimizationRenderSettings.ContainerHeight - (OptimizationRenderSettings.Offset.Y * 2) - p.Y;
            }

            p.X = p.X + OptimizationRenderSettings.Offset.X;
            p.Y = p.Y + OptimizationRenderSettings.Offset.Y;
            return p;
        }

        /// <summary>
        /// Converts a line's two ends like NormalizePoint, except that the per-call offset is added
        /// right after scaling, before rotation and flipping, and the ends are then shifted for
        /// line placement.
        /// </summary>
        private IRenderGrid NormalizedLinePoints(double startFromX, double startFromY, double endAtX, double endAtY,
            double offsetX, double offsetY, double thickness, RenderLinePlacement renderLinePlacement)
        {
            double startX = startFromX;
            double startY = startFromY;

            var start = new RenderPoint(0, 0);

            startX = startX*OptimizationRenderSettings.Scale;
            startY = startY*OptimizationRenderSettings.Scale;

            // The per-call offset is in page units because it is added after scaling, and it is
            // rotated and flipped with the point.
            startX = startX + offsetX;
            startY = startY + offsetY;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
            {
                var point = new Point(startX, startY);

                var rotateTransform = new RotateTransform(-90);

                var transpose = rotateTransform.Transform(point);

                start.X = transpose.X;
                start.Y = transpose.Y + (OptimizationRenderSettings.SheetWidth*OptimizationRenderSettings.Scale);
            }
            else
            {
                start.X = startX;
                start.Y = startY;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                start.Y =
                    OptimizationRenderSettings.ContainerHeight - (OptimizationRenderSettings.Offset.Y * 2) - start.Y;
            }

            start.X = start.X + OptimizationRenderSettings.Offset.X;
            start.Y = start.Y + OptimizationRenderSettings.Offset.Y;

            double endX = endAtX;
            double endY = endAtY;

            var end = new RenderPoint(0, 0);

            endX = endX*OptimizationRenderSettings.Scale;
            endY = endY*OptimizationRenderSettings.Scale;

            endX = endX + offsetX;
            endY = endY + offsetY;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Horizontal)
            {
                var point = new Point(endX, endY);

                var rotateTransform = new RotateTransform(-90);

                var transpose = rotateTransform.Transform(point);

                end.X = transpose.X;
                end.Y = transpose.Y + (OptimizationRenderSettings.SheetWidth*OptimizationRenderSettings.Scale);
            }
            else
            {
                end.X = endX;
                end.Y = endY;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                end.Y =
                    OptimizationRenderSettings.ContainerHeight - (OptimizationRenderSettings.Offset.Y * 2) - end.Y;
            }

            //apply only one uniform offset instead of two seperate as was previously
            end.UniformAddition(OptimizationRenderSettings.Offset);

            var computedEndX = end.X;
            var computedEndY = end.Y;

            // Middle placement moves both ends up and right by half the stroke width. In
            // vertical orientation, the shift is then partly undone, judged on the raw input
            // coordinates. With thickness 0.19, a line with equal X ends keeps its X shift of
            // 0.095 and loses its Y shift. A line with equal Y ends loses its X shift and ends
            // 0.095 lower.
            if (renderLinePlacement == RenderLinePlacement.Middle)
            {
                start.X = start.X + (thickness/2);
                start.Y = start.Y + (thickness/2);
                computedEndX = computedEndX + (thickness/2);
                computedEndY = computedEndY + (thickness/2);

                //adjust for the missing halves of the lines at the top and right edge of the sheet.
                if (OptimizationRenderSettings.Orientation == RenderOrientation.Vertical)
                {
                    // Equal X ends mean a line running along Y, so only its Y shift is removed.
                    if ((startFromX - endAtX).IsAboutZero())
                    {
                        start.Y = start.Y - thickness/2;
                        computedEndY = computedEndY - (thickness/2);
                    }

                    // Equal Y ends: the X shift is removed and Y moves a full thickness down, a
                    // net half thickness below the unshifted line.
                    if ((startFromY - endAtY).IsAboutZero())
                    {
                        start.X = start.X - thickness/2;
                        computedEndX = computedEndX - thickness/2;
                        start.Y = start.Y - thickness;
                        computedEndY = computedEndY - thickness;
                    }
                }
            }

            return new RenderGrid(start.X, start.Y, computedEndX, computedEndY);
        }

        /// <summary>
        /// The font is chosen per string by the factory, and the size is scaled by 0.3, so 40
        /// becomes 12 points.
        /// </summary>
        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text,
            double fontSize, RenderOrientation textOrientation,
            RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior,
            Color fillColour)
        {
            fontSize = fontSize*0.3;
            var baseFont = _baseFontFactory.GetBaseFont(text);

            _content.SetFontAndSize(baseFont, (float) fontSize);
            // Width in points of the whole string at the scaled size, used by the text normalizer
            // for alignment.
            double baseWidth = baseFont.GetWidthPoint(text, (float) fontSize);
            double baseHeight = fontSize;

            if (text.Length > 0)
            {
                // Height comes from the top of the first character's glyph box, in thousandths of
                // the scaled fontSize: 750 at 10 points gives 7.5. Empty text keeps the scaled font
                // size as its height.
                var boundingBox = baseFont.GetCharBBox((int) text[0]);

                //a number of fonts have an incorrect bounding box, 800 results in a bounding box of [1, 750], which is probably too high for a correct baseFont Height.
                //Therefore, we are going to normalize the height only for that font size and then apply conversion for the actual size.
                //If we were to normalize height for all fonts it would result in a lower default size for the others (which have a bounding box of about [1, 950]->[1, 950]
                if (boundingBox != null)
                    baseHeight = boundingBox[3]*0.001*fontSize;
            }

            // NormalizeTextForRendering turns the anchor, offset, text size and alignment choices
            // into a page position and rotation angle, using this renderer's settings.
            IRenderVector normalizedRenderVector =
                new NormalizeTextForRendering()
                    .Normalize(textOrientation, horizontalBehavior, verticalBehavior, start, offset.X, offset.Y,
                        baseWidth, baseHeight,
                        OptimizationRenderSettings);

            // This fill colour becomes the text colour and is not reset afterwards, so it stays on
            // the content stream until another call sets a fill.
            _content.SetColorFill(new BaseColor(fillColour.ScR,
                fillColour.ScG, fillColour.ScB, fillColour.ScA));

            //handle right to left text (like arabic) to position the start and end of the word, instead of
            //going offscreen.
            var column = new ColumnText(_content.PdfWriter.DirectContent);
            column.RunDirection = _content.PdfWriter.RunDirection;
            var p = new Phrase(text, new Font(baseFont, (float) fontSize));

            // Text is always left-aligned at the normalized point, so any centring must already be
            // in that point; the angle is in degrees, as ShowTextAligned takes it.
            ColumnText.ShowTextAligned(_content, Element.ALIGN_LEFT, p, (float) normalizedRenderVector.Point.X,
                (float) normalizedRenderVector.Point.Y, (float) normalizedRenderVector.Angle,
                _content.PdfWriter.RunDirection,
                0);
        }

        public void DrawLabel(IRenderPoint start, string text,
            double fontSize, RenderOrientation textOrientation,
            RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior,
            Color fillColour)
        {
            // Same as the offset overload, with a zero offset.
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, horizontalBehavior,
                verticalBehavior, fillColour);
        }

        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text,
            double fontSize, Color fillColour)
        {
            // Centres the text on start both horizontally and vertically, with no offset.
            DrawLabel(start, new RenderPoint(0, 0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.GrowEquallyLeftAndRight,
                RenderTextVerticalBehavior.GrowEquallyUpAndDown, fillColour);
        }

        /// <summary>
        /// Matches DrawLabel's fallback height (fontSize times 0.3), not the glyph-box height it
        /// uses when the text has characters.
        /// </summary>
        public double GetTextHeight(string text, double fontSize)
        {
            fontSize = fontSize*0.3;
            return fontSize;
        }

        /// <summary>
        /// Uses the same font choice and width calculation as DrawLabel, so a measured width equals
        /// the drawn width.
        /// </summary>
        public double GetTextWidth(string text, double fontSize)
        {
            fontSize = fontSize*0.3;
            var baseFont = _baseFontFactory.GetBaseFont(text);

            double baseWidth = baseFont.GetWidthPoint(text, (float) fontSize);

            return baseWidth;
        }

        /// <summary>
        /// Constant 3 reported through IBaseRenderer; the DXF renderer reports 0.
        /// </summary>
        public double SheetSideDimensionOffset
        {
            get { return 3; }
        }

        /// <summary>
        /// Factor applied to every LineThickness before it becomes a PDF stroke width.
        /// </summary>
        private double MillimetreToThousandPointScale
        {
            get { return 0.19d; }
        }
    }
}
