using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    /// <summary>
    /// Draws a legend of each used edging material beside its dash pattern, stacked upward above
    /// the footer.
    /// </summary>
    public class EdgingKeyRenderer
    {
        private readonly IRightToLeftText           rightToLeftText;
        private readonly IEdgingDashPatterns        edgingDashPatterns;
        private readonly IReportSection             footer;
        private readonly IProcessedJobResultsHolder processedJobResultsHolder;
        private readonly IPhraseFactory             phraseFactory;

        public EdgingKeyRenderer(IRightToLeftText rightToLeftText, IEdgingDashPatterns edgingDashPatterns, IReportSection footer, IProcessedJobResultsHolder processedJobResultsHolder, IPhraseFactory phraseFactory)
        {
            this.phraseFactory             = phraseFactory;
            this.processedJobResultsHolder = processedJobResultsHolder;
            this.footer             = footer;
            this.rightToLeftText    = rightToLeftText;
            this.edgingDashPatterns = edgingDashPatterns;
        }

        /// <summary>
        /// On return, x holds the vertical offset past the last legend row plus 20, and y the
        /// legend's left edge. Despite the names, x is vertical and y horizontal.
        /// </summary>
        public void DrawEdgingKey(PdfContentByte pdfContentByte,BaseFont cf,Document document,out float x,out float y)
        {
            x = 20f; y = document.LeftMargin;

            if (rightToLeftText.RunDirection == PdfWriter.RUN_DIRECTION_RTL)
            {
                // For right-to-left runs the 128-point-wide legend is placed against the right
                // margin instead of the left.
                y = document.PageSize.Width - document.RightMargin - 128f;
            }

            pdfContentByte.SetColorFill(new BaseColor(0,0,0,255));

            // With no dash patterns nothing is drawn, and x and y keep their starting values.
            if (edgingDashPatterns.Any())
            {
                foreach (var usedEdgingMaterial in   processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials)
                {
                    var dashArray = edgingDashPatterns[usedEdgingMaterial.UID].Dashes;
                    // Dash lengths are halved for the legend, so a pattern of 6 and 4 draws as 3
                    // and 2.
                    var resultSize = (Array.ConvertAll(dashArray.ToArray(), c => (Single)(c * 0.5)));

                    DrawText(pdfContentByte, y + 5f, 35f + x + footer.Height, cf, usedEdgingMaterial.Name);

                    pdfContentByte.SetLineWidth(0.75f);
                    pdfContentByte.SetLineDash(resultSize, 0);
                    pdfContentByte.SetColorStroke(BaseColor.Black);

                    // The sample line sits 5 points below the material name's baseline.
                    pdfContentByte.MoveTo(y + 5f, 30f + x + (float)footer.Height);
                    pdfContentByte.LineTo(y + 120f, 30f + x + (float)footer.Height);
                    pdfContentByte.Stroke();

                    // Resets the dash to solid so later strokes on the same content byte are not
                    // dashed.
                    pdfContentByte.SetLineDash(0);
                    pdfContentByte.SetColorStroke(BaseColor.Black);
                    // Each material takes a 15-point row.
                    x = x + 15f;
                }

                DrawText(pdfContentByte, y + 40f, 35f + x + footer.Height, cf,LorlaLia.Languages.Properties.Resources.EdgingLegend );
                pdfContentByte.SetLineWidth(0.75f);
                // Rule drawn 10 points above the title baseline, spanning the full legend width.
                pdfContentByte.MoveTo(y, 35f + x + 10f + (float)footer.Height);
                pdfContentByte.LineTo(y + 128f, 35f + x + 10f + (float)footer.Height);
                pdfContentByte.Stroke();
                x = x + 20f;
            }
        }


        /// <summary>
        /// Writes 8-point text at the given point, honouring the writer's run direction.
        /// </summary>
        private void DrawText(PdfContentByte cb, float xPos, float yPos, BaseFont bf, string text)
        {
            ColumnText ct = new ColumnText(cb.PdfWriter.DirectContent);
            ct.RunDirection = cb.PdfWriter.RunDirection;

            Phrase phrase = phraseFactory.Create(text,
                new Font(bf,8f));
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, phrase,
                                       xPos, yPos, 0f, cb.PdfWriter.RunDirection, 0);
        }
    }
}
