/*
 * Draws the renderer's primitives into an iTextSharp content stream using page coordinates. Every
 * point follows the same chain: multiply by Scale, optionally rotate by -90 degrees for landscape,
 * invert Y against the container height, then add the settings offset. DimensionScale applies this
 * chain to circle centres, and NormaLize applies it to line endpoints and adds a thickness-based
 * shift for Bisect placement. Line widths are the line thickness times 0.19, and font sizes are
 * scaled by 0.3. Each shape sets its width and colours before Stroke or FillStroke. DrawRectangle
 * and DrawDashLine restore the fill colour and dash pattern afterwards, because content_ keeps
 * that state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Numbers;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using netDxf.Tables;
using Point = System.Windows.Point;
using Rectangle = iTextSharp.text.Rectangle;

namespace LorlaLia.OptimizationRender.BaseRenderers.Pdf
{
    public class PdfBaseRenderer : IBaseRenderer
    {
        private readonly PdfContentByte content_;
        private readonly INormalizeRect normalizeRect_;
        private readonly IBaseFontFactory baseFontFactory_;
        private readonly IOptimizationRenderSettings optimizationRenderSettings_;

        /// <summary>
        /// Settings start in portrait with Y inverted and Bisect line placement. The container
        /// height decides where the inverted Y axis starts.
        /// </summary>
        public PdfBaseRenderer(PdfContentByte content, double offsetTop, double offsetLeft, double scale, double containerHeight, double sheetHeight, double sheetWidth, INormalizeRect normalizeRect, IBaseFontFactory baseFontFactory)
        {
            content_   = content;
            normalizeRect_ = normalizeRect;
            baseFontFactory_ = baseFontFactory;

            optimizationRenderSettings_ = new OptimizationRenderSettings
            {
                Offset           = new RenderPoint(offsetLeft, offsetTop),
                InvertY          = true,
                ContainerHeight  = containerHeight,
                SheetHeight      = sheetHeight,
                SheetWidth       = sheetWidth,
                Scale            = scale,
                Orientation      = RenderOrientation.Portrait,
                LinePlacement    = RenderLinePlacement.Bisect,
            };
        }
        
        public IOptimizationRenderSettings OptimizationRenderSettings => optimizationRenderSettings_;

        /// <summary>
        /// The container outline is drawn just like any other rectangle, including normalization
        /// and fill.
        /// </summary>
        public void DrawContainerRectangle(IRenderRect renderRect, IRenderLine renderLine, System.Windows.Media.Color fillColour)
        {
            DrawRectangle(renderRect, renderLine, fillColour);
        }
        
        public void DrawRectangle(IRenderRect renderRect, IRenderLine renderLine, System.Windows.Media.Color fillColour)
        {
            // For example, a line thickness of 2 gives a PDF line width of 0.38.
            float lineThickness = Convert.ToSingle(renderLine.LineThickness * LineThicknessOffSet);
            // The rectangle is replaced by a normalized one. This renderer is passed in, so the
            // normalizer can read its settings and methods.
            renderRect = new NormalizeRectangleForRendering(normalizeRect_).Normalize(renderRect, lineThickness, this);
            content_.SetLineWidth(lineThickness);
            content_.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG, renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            content_.SetColorFill(new BaseColor(fillColour.ScR, fillColour.ScG, fillColour.ScB, fillColour.ScA));
            // Length is used as the rectangle's height in the PDF.
            content_.Rectangle((float) renderRect.X, (float) renderRect.Y, (float) renderRect.Width, (float) renderRect.Length);
            // FillStroke fills with the fill colour and outlines with the stroke colour in one
            // painting step.
            content_.FillStroke();
            // Leaves the fill colour at opaque black after every rectangle, so later drawing does
            // not inherit the rectangle's fill.
            content_.SetColorFill(new BaseColor(0, 0, 0, 255));
        }

        
        public void DrawDashLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, IEnumerable<double> dashPattern, RenderLinePlacement linePlacement, bool rotated = false)
        {
            var lineThickness = Convert.ToSingle(renderLine.LineThickness * LineThicknessOffSet);
            // The endpoints are moved into page space. Bisect placement also shifts them by part
            // of lineThickness.
            var normalized = NormaLize(start.X, start.Y, end.X, end.Y, offset.X, offset.Y, lineThickness, linePlacement);
            start = new RenderPoint(normalized.Start.X, normalized.Start.Y);
            end = new RenderPoint(normalized.End.X, normalized.End.Y);

            content_.SetLineWidth(lineThickness);
            
            content_.MoveTo((float) start.X, (float) start.Y);
            content_.LineTo((float) end.X, (float) end.Y);
            
            content_.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG, renderLine.LineColour.ScB, renderLine.LineColour.ScA));

            // A null pattern becomes an empty array, and an empty dash array strokes a solid line.
            if (dashPattern == null)
            {
                dashPattern = new System.Windows.Media.DoubleCollection();
            }
            // Each dash and gap length is halved, so {4, 2} becomes {2, 1}.
            var dashPatternFloatArray = Array.ConvertAll(dashPattern.ToArray(), doubleItem => (float) (doubleItem * 0.5));

            // Rotated lines divide the halved lengths by 3 more, so {4, 2} ends up as about
            // {0.667, 0.333}.
            if (rotated)
            {
                for (var i = 0; i < dashPatternFloatArray.Count(); i++)
                {
                    dashPatternFloatArray[i] = dashPatternFloatArray[i] / 3f;
                }
            }
            
            content_.SetLineDash(dashPatternFloatArray, 0);
            content_.Stroke();
            // Resets the dash to solid, so that later strokes, including DrawSolidLine, which sets
            // no dash, are not dashed.
            content_.SetLineDash(1);
        }

        public void DrawSolidLine(IRenderPoint start, IRenderPoint end, IRenderPoint offset, IRenderLine renderLine, RenderLinePlacement linePlacement,
            ISheetSize sheetSize, Layer layer)
        {
            var lineThickness = Convert.ToSingle(renderLine.LineThickness * LineThicknessOffSet);
            var normalized = NormaLize(start.X, start.Y, end.X, end.Y, offset.X, offset.Y, lineThickness, linePlacement);
            start = new RenderPoint(normalized.Start.X, normalized.Start.Y);
            end = new RenderPoint(normalized.End.X, normalized.End.Y);


            // No dash pattern is set here; a solid stroke depends on DrawDashLine having restored
            // a solid dash after each use.
            content_.SetLineWidth(lineThickness);

            content_.MoveTo((float) start.X, (float) start.Y);
            content_.LineTo((float) end.X, (float) end.Y);

            content_.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG, renderLine.LineColour.ScB, renderLine.LineColour.ScA));
            content_.Stroke();
        }

        public void DrawCircle(float x, float y, float z, float radius, ISheetSize sheetSize, IRenderLine renderLine, Layer layer)
        {
            // The radius is only multiplied by Scale. It is not rotated, inverted or offset like
            // the centre.
            var radiusVal = radius * OptimizationRenderSettings.Scale;
            var lineThickness = Convert.ToSingle(renderLine.LineThickness * LineThicknessOffSet);
            // The centre goes through the same scale, rotation, inversion and offset chain as line
            // endpoints, but without a per-call offset.
            var point = DimensionScale(x, y);

            content_.Circle(point.X, point.Y, radiusVal);
            content_.SetLineWidth(lineThickness);
            content_.SetColorStroke(new BaseColor(renderLine.LineColour.ScR, renderLine.LineColour.ScG, renderLine.LineColour.ScB, renderLine.LineColour.ScA));

            content_.Stroke();
        }

        #region Up is PDF Part



        /// <summary>
        /// Maps a model point to page space. Example in portrait with Scale 2, ContainerHeight 800
        /// and Offset (10, 20): (5, 30) scales to (10, 60). Inverting Y gives 800 - 40 - 60 = 700.
        /// Adding the offset gives (20, 720).
        /// </summary>
        private IRenderPoint DimensionScale(float x, float y)
        {
            double valueX = x;
            double valueY = y;

            var renderPoint = new RenderPoint(0, 0);

            valueX *= OptimizationRenderSettings.Scale;
            valueY *= OptimizationRenderSettings.Scale;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Landscape)
            {
                // We should rotate every point, because of layout form landscape to portrait
                var pseudoScaledPoit = new Point(valueX, valueY);
                // A -90 degree rotation maps (x, y) to (y, -x). Adding SheetWidth*Scale then
                // brings Y back to positive. With SheetWidth 300 and Scale 2, (10, 60) becomes
                // (60, 590).
                var rotateTransform = new System.Windows.Media.RotateTransform(-90);
                var trans = rotateTransform.Transform(pseudoScaledPoit);


                renderPoint.X = trans.X;
                renderPoint.Y = trans.Y + OptimizationRenderSettings.SheetWidth *
                                OptimizationRenderSettings.Scale;
            }
            else
            {
                renderPoint.X = valueX;
                renderPoint.Y = valueY;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                // Offset.Y is subtracted twice because it is added back once below. The net Y is
                // ContainerHeight - Offset.Y - y.
                renderPoint.Y = OptimizationRenderSettings.ContainerHeight - OptimizationRenderSettings.Offset.Y * 2
                                - renderPoint.Y;
            }

            renderPoint.X += OptimizationRenderSettings.Offset.X;
            renderPoint.Y += OptimizationRenderSettings.Offset.Y;

            return renderPoint;
        }

        /// <summary>
        /// Runs the same chain as DimensionScale on both endpoints. The per-call offset is added
        /// after scaling and before rotation.
        /// </summary>
        IRenderGrid NormaLize(double x1, double y1, double x2, double y2, double offsetX, double offsetY, double halfLineThickness, RenderLinePlacement placement)
        {
            double pegX = x1;
            double pegY = y1;
            
            var renderPoint = new RenderPoint(0, 0);

            pegX *= OptimizationRenderSettings.Scale;
            pegY *= OptimizationRenderSettings.Scale;
            
            pegX += offsetX;
            pegY += offsetY;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Landscape)
            {
                // We should rotate every point, because of layout form landscape to portrait
                var pseudoScaledPoit = new Point(pegX, pegY);
                var rotateTransform = new System.Windows.Media.RotateTransform(-90);
                var trans = rotateTransform.Transform(pseudoScaledPoit);

                renderPoint.X = trans.X;
                renderPoint.Y = trans.Y + OptimizationRenderSettings.SheetWidth * OptimizationRenderSettings.Scale;
            }
            else
            {
                renderPoint.X = pegX;
                renderPoint.Y = pegY;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                renderPoint.Y = OptimizationRenderSettings.ContainerHeight - OptimizationRenderSettings.Offset.Y * 2
                                - renderPoint.Y;
            }

            renderPoint.X += OptimizationRenderSettings.Offset.X;
            renderPoint.Y += OptimizationRenderSettings.Offset.Y;


            double x1Normalized = renderPoint.X;
            double y1Normalized = renderPoint.Y;

            // The second endpoint repeats the first endpoint's steps with the same per-call
            // offset, so both ends move together.
            double x = x2;
            double y = y2;

            var renderPoint2 = new RenderPoint(0, 0);
            
            x *= OptimizationRenderSettings.Scale;
            y *= OptimizationRenderSettings.Scale;
            
            x += offsetX;
            y += offsetY;

            if (OptimizationRenderSettings.Orientation == RenderOrientation.Landscape)
            {
                var pseudoScaledPoit = new Point(x, y);
                var rotateTransform = new System.Windows.Media.RotateTransform(-90);
                var trans = rotateTransform.Transform(pseudoScaledPoit);
                
                renderPoint2.X = trans.X;
                renderPoint2.Y = trans.Y + OptimizationRenderSettings.SheetWidth * OptimizationRenderSettings.Scale;
            }
            else
            {
                renderPoint2.X = x;
                renderPoint2.Y = y;
            }

            if (OptimizationRenderSettings.InvertY)
            {
                renderPoint2.Y = OptimizationRenderSettings.ContainerHeight - OptimizationRenderSettings.Offset.Y * 2
                                - renderPoint2.Y;
            }

            renderPoint2.UniformAddition(OptimizationRenderSettings.Offset);

            double x2Normalized = renderPoint2.X;
            double y2Normalized = renderPoint2.Y;


            // Bisect first shifts both ends by halfLineThickness/2 in X and Y. In portrait, the
            // checks below then cancel part of that shift, based on the unscaled model
            // coordinates.
            if (placement == RenderLinePlacement.Bisect)
            {
                x1Normalized += halfLineThickness/2;
                y1Normalized += halfLineThickness/2;

                x2Normalized += halfLineThickness / 2;
                y2Normalized += halfLineThickness / 2;

                if (optimizationRenderSettings_.Orientation == RenderOrientation.Portrait)
                {
                    // For a vertical line, the Y shift is undone, leaving only the X shift. With
                    // 0.38, the line moves 0.19 to the right.
                    if ((x1 - x2).IsAboutZero())
                    {
                        y1Normalized -= halfLineThickness/2;

                        y2Normalized -= halfLineThickness/2;
                    }

                    // For a horizontal line, the X shift is undone and Y drops by the full
                    // thickness. With 0.38, Y ends 0.19 lower. A zero-length line matches both
                    // checks, so X is unchanged and Y drops by the full thickness.
                    if ((y1 - y2).IsAboutZero())
                    {
                        x1Normalized -= halfLineThickness/2;

                        x2Normalized -= halfLineThickness/2;

                        y1Normalized -= halfLineThickness;

                        y2Normalized -= halfLineThickness;
                    }
                }
            }

            return new RenderGrid(x1Normalized, y1Normalized, x2Normalized, y2Normalized);
        }


        public void DrawLabel(IRenderPoint start, IRenderPoint offset, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior, RenderTextVerticalBehavior verticalBehavior, System.Windows.Media.Color fillColour)
        {
            // For example, a requested size of 20 becomes a 6-point font.
            fontSize *= 0.3;
            var font = baseFontFactory_.GetBaseFont(text);
            content_.SetFontAndSize(font, (float) fontSize);
            var textWidth = font.GetWidthPoint(text, (float) fontSize);
            var textHeight = fontSize;
            // With empty text, the height stays equal to the scaled font size.
            if (text.Length > 0)
            {
                var chardImensions = font.GetCharBBox(text[0]);
                if (chardImensions != null)
                {
                    // Glyph boxes are in thousandths of the em, so the first character's box top
                    // is scaled by the font size over 1000.
                    textHeight = chardImensions[3] * fontSize / 1000.0;
                }
            }
            
            // Turns orientation, alignment, offset and the measured width and height into an
            // anchor point and a rotation angle.
            var normalizeTextforRendering = new NormalizeTextForRendering();
            var normalizedResult = normalizeTextforRendering.Normalize(textOrientation, horizontalBehavior, verticalBehavior, start,
                offset.X, offset.Y, textWidth, textHeight, OptimizationRenderSettings);
            
            

            //--- Set the fill color

            content_.SetColorFill(new BaseColor(fillColour.ScR, fillColour.ScG, fillColour.ScB, fillColour.ScA)); 
            

            var columnText = new ColumnText(content_.PdfWriter.DirectContent) {RunDirection = content_.PdfWriter.RunDirection};
            
            var phrase = new Phrase(text, new Font(font,  (float) fontSize));
            // Alignment is already folded into the normalized point, so the text is placed
            // left-aligned from that point and rotated by the returned angle.
            ColumnText.ShowTextAligned(content_, Element.ALIGN_LEFT, phrase, (float) normalizedResult.Point.X, (float) normalizedResult.Point.Y, (float) normalizedResult.Angle, content_.PdfWriter.RunDirection, 0);
        }

        /// <summary>
        /// This overload draws the label with no offset.
        /// </summary>
        public void DrawLabel(IRenderPoint start, string text, double fontSize, RenderOrientation textOrientation, RenderTextHorizontalBehavior horizontalBehavior,
            RenderTextVerticalBehavior verticalBehavior, System.Windows.Media.Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0,0), text, fontSize, textOrientation, horizontalBehavior, verticalBehavior, fillColour);
        }

        /// <summary>
        /// The label is centred both horizontally and vertically on the start point.
        /// </summary>
        public void DrawCentralizedLabel(IRenderPoint start, RenderOrientation textOrientation, string text, double fontSize, System.Windows.Media.Color fillColour)
        {
            DrawLabel(start, new RenderPoint(0,0), text, fontSize, textOrientation, RenderTextHorizontalBehavior.Center, RenderTextVerticalBehavior.Center, fillColour);
        }

        /// <summary>
        /// Returns the scaled font size, not the glyph-box height that DrawLabel measures. A size
        /// of 20 gives 6.
        /// </summary>
        public double GetTextHeight(string text, double fontSize)
        {
            fontSize *= 0.3;
            return fontSize;
        }

        /// <summary>
        /// Measures width with the same 0.3 scaling and factory font that DrawLabel uses, so the
        /// two widths agree.
        /// </summary>
        public double GetTextWidth(string text, double fontSize)
        {
            fontSize *= 0.3;
            var font = baseFontFactory_.GetBaseFont(text);
            return font.GetWidthPoint(text, (float) fontSize);
        }

        public double SheetSideDimensionOffset
        {
            get { return 3; }
        }

        /// <summary>
        /// This multiplier turns every line thickness into a PDF line width.
        /// </summary>
        private double LineThicknessOffSet
        {
            get { return 0.19; }
        }

        #endregion
    }
}
