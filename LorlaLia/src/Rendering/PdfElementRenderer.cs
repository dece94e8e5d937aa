/*
 * Draws rectangles, lines and labels onto an iTextSharp PdfContentByte, sending each through the
 * base-class mapping before issuing PDF path or text operators. Line widths, dash lengths and font
 * sizes are all multiplied by 0.3 before drawing. Each Draw call sets its own colours and width on
 * the shared content, and afterwards resets fill colour or dash pattern so the next call does not
 * inherit them.
 */
using System;
using System.Linq;
using System.Windows.Media;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Color = System.Windows.Media.Color;

namespace LorlaLia.Rendering
{
    public class PdfElementRenderer : ElementRendererBase
    {

        #region Fields
        private PdfContentByte Content;
        #endregion

        /// <summary>
        /// InvertY is set because PDF coordinates rise from the bottom of the page. Vertical
        /// orientation and Inside placement are only starting values, since their setters are
        /// public.
        /// </summary>
        public PdfElementRenderer( 
            PdfContentByte content, 
            double offsetTop, 
            double offsetLeft, 
            double scale, 
            double containerHeight, 
            double containerWidth, 
            double sheetHeight, 
            double sheetWidth) : base()
        {
            this.Content = content;
            this.OffsetLeft = offsetLeft;
            this.OffsetTop = offsetTop;
            this.ContainerHeight = containerHeight;
            this.SheetWidth = sheetWidth;
            this.InvertY = true;
            this.Scale = scale;
            this.Orientation = RenderOrientation.Vertical;
            this.LinePlacement = RenderLinePlacement.Inside;
        }

#region Overrides
        public override void DrawRectangle(double X, double Y, double Length, double Width, Color LineColour, double LineThickness, Color FillColour)
        {
            // Thickness is scaled before mapping so the Inside inset matches the stroke actually
            // drawn. Thickness 2 becomes 0.6, moving each edge in by 0.3.
            float scaleAdjustedLineThickness = Convert.ToSingle(LineThickness * LineThicknessScale);
            NormalizeRectangleForRendering(X, Y, Length, Width, scaleAdjustedLineThickness, out X, out Y, out Length, out Width);

            Content.SetLineWidth((float)scaleAdjustedLineThickness);
            Content.SetColorStroke(new iTextSharp.text.Color(LineColour.ScR, LineColour.ScG, LineColour.ScB, LineColour.ScA));
            Content.SetColorFill(new iTextSharp.text.Color(FillColour.ScR, FillColour.ScG, FillColour.ScB, FillColour.ScA));
            // iTextSharp takes x, y, width and height, so the X extent Width comes before Length.
            Content.Rectangle((float)X, (float)Y, (float)Width, (float)Length);
            Content.FillStroke();
            // Fill colour is reset after FillStroke so a later fill that sets no colour of its own
            // does not take this rectangle's fill.
            Content.SetColorFill(new iTextSharp.text.Color(0, 0, 0,255));
        }

        public override void DrawLine(double StartX, double StartY, double EndX, double EndY, double UnscaledOffsetX, double UnscaledOffsetY, Color Colour, double Thickness, DoubleCollection DashPattern)
        {
            float scaleAdjustedThickness = Convert.ToSingle(Thickness * LineThicknessScale);
            NormalizeLineForRendering(StartX, StartY, EndX, EndY, UnscaledOffsetX, UnscaledOffsetY, out StartX, out StartY, out EndX, out EndY);

            Content.SetLineWidth((float)scaleAdjustedThickness);
            // The path is built before colour and dash are set, and both still apply because they
            // take effect at Stroke.
            Content.MoveTo((float)StartX, (float)StartY);
            Content.LineTo((float)EndX, (float)EndY);
            Content.SetColorStroke(new iTextSharp.text.Color(Colour.ScR, Colour.ScG, Colour.ScB, Colour.ScA));
            if (DashPattern.Count > 0)
            {
                // Dash lengths get the same 0.3 factor as line width, so a pattern of 4 and 2
                // becomes 1.2 and 0.6.
                float[] dashes = Array.ConvertAll<double, float>(DashPattern.ToArray(), x => (float)(x*0.3));
                Content.SetLineDash(dashes, 0);
            }
            Content.Stroke();
            // Resetting the dash after every stroke is what lets solid lines skip setting a
            // pattern above.
            Content.SetLineDash(1);
        }

        public override void DrawLabel(double StartX, double StartY, double UnscaledOffsetX, double UnscaledOffsetY, string Text, double FontSize, RenderOrientation TextOrientation, RenderTextHorizontalBehavior HorizontalBehavior, RenderTextVerticalBehavior VerticalBehavior, Color FillColour)
        {
            // Font size gets the same 0.3 factor as line widths, and GetTextWidth and
            // GetTextHeight apply it too.
            FontSize *= 0.3;
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            Content.BeginText();
            Content.SetFontAndSize(baseFont, (float)FontSize);

            double angle = 0;
            double actualWidth = baseFont.GetWidthPoint(Text, (float)FontSize);
            // Height stays the scaled font size for empty text or when the first character has no
            // box. Otherwise it is the top of that character's bounding box scaled to the font size.
            double actualHeight = FontSize;
            if (Text.Length > 0)
            {
                int[] hBounds = baseFont.GetCharBBox(Text[0]);
                if (hBounds != null)
                {
                    actualHeight = hBounds[3] * FontSize / 1000.0;
                }
            }
            NormalizeTextForRendering(TextOrientation, HorizontalBehavior, VerticalBehavior, StartX, StartY, UnscaledOffsetX, UnscaledOffsetY, actualWidth, actualHeight, out angle, out StartX, out StartY);
            Content.SetColorFill(new iTextSharp.text.Color(FillColour.ScR, FillColour.ScG, FillColour.ScB, FillColour.ScA));
            // Left alignment is used because the base class has already moved the anchor for the
            // requested growth.
            Content.ShowTextAligned(Element.ALIGN_LEFT, Text, (float)StartX, (float)StartY, (float)angle);
            Content.EndText();
            Content.Fill();
        }

        /// <summary>
        /// Returns the scaled font size, not the glyph-box height that DrawLabel measures.
        /// </summary>
        public override double GetTextHeight(string Text, double FontSize)
        {
            FontSize *= 0.3;
            return FontSize;
        }

        public override double GetTextWidth(string Text, double FontSize)
        {
            FontSize *= 0.3;
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            return baseFont.GetWidthPoint(Text, (float)FontSize);
        }
#endregion

        public override double SheetTopDinemsionOffset
        {
            get { return 3; }
        }

        public override double SheetSideDinemsionOffset
        {
            get { return 3; }
        }

        public override double LineThicknessScale
        {
            //iTextSharp renders lines thicker than the same points unit thickness in WPF
            //therefore lines are multiplied by a scale before rendering
            get { return 0.3; }
        }
    }
}
