/*
 * Draws an edging legend onto a PDF page. For each edging material in the processed job results it
 * writes the material name and strokes a short horizontal line using that material's dash pattern
 * at half length. It then writes a heading and a full-width rule above those rows. Rows are placed
 * upward from the footer: the page origin is bottom-left, so each 15-point step in verticalOffset
 * moves a row higher. The text direction setting picks whether the 128-point-wide legend sits
 * against the left or the right margin. The final offset and left edge are returned so the caller
 * can place content beyond the legend.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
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
        /// On return, verticalOffset holds the vertical offset past the last legend row plus 20, and
        /// legendLeft the legend's left edge.
        /// </summary>
        public void DrawEdgingKey(PdfContentByte pdfContentByte,BaseFont baseFont,Document document,out float verticalOffset,out float legendLeft)
        {
            verticalOffset = 20f; legendLeft = document.LeftMargin;

            if (rightToLeftText.RunDirection == PdfWriter.RUN_DIRECTION_RTL)
            {
                // In right-to-left layout the legend shifts so its right end, legendLeft + 128 as
                // used by the heading rule, meets the right margin.
                legendLeft = document.PageSize.Width - document.RightMargin - 128f;
            }

            pdfContentByte.SetColorFill(new BaseColor(0,0,0,255));

            // With no dash patterns nothing is drawn, and verticalOffset and legendLeft keep their
            // starting values.
            if (edgingDashPatterns.Any())
            {
                foreach (var usedEdgingMaterial in   processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials)
                {
                    // The dash pattern is looked up by the material's UID.
                    var dashArray = edgingDashPatterns[usedEdgingMaterial.UID].Dashes;
                    // Each dash length is halved, so for example [10, 4] becomes [5, 2].
                    var resultSize = (Array.ConvertAll(dashArray.ToArray(), c => (Single)(c * 0.5)));

                    // The label sits 5 points above its dashed line, which is drawn at 30 rather
                    // than 35 plus the same offsets.
                    DrawText(pdfContentByte, legendLeft + 5f, 35f + verticalOffset + footer.Height, baseFont, usedEdgingMaterial.Name);

                    pdfContentByte.SetLineWidth(0.75f);
                    pdfContentByte.SetLineDash(resultSize, 0);
                    pdfContentByte.SetColorStroke(BaseColor.Black);

                    pdfContentByte.MoveTo(legendLeft + 5f, 30f + verticalOffset + footer.Height);
                    pdfContentByte.LineTo(legendLeft + 120f, 30f + verticalOffset + footer.Height);
                    pdfContentByte.Stroke();

                    // Resets the line to solid so the dash setting does not carry into the heading
                    // rule or into later drawing on the same content.
                    pdfContentByte.SetLineDash(0);
                    pdfContentByte.SetColorStroke(BaseColor.Black);
                    // With two materials the rows sit at offsets 20 and 35, and the loop ends at
                    // 50.
                    verticalOffset = verticalOffset + 15f;
                }

                // Continuing that example, the heading text goes at 85 plus the footer height and
                // the rule at 95, and verticalOffset ends at 70.
                DrawText(pdfContentByte, legendLeft + 40f, 35f + verticalOffset + footer.Height, baseFont,LorlaLia.Languages.Properties.Resources.EdgingLegend );
                pdfContentByte.SetLineWidth(0.75f);
                pdfContentByte.MoveTo(legendLeft, 35f + verticalOffset + 10f + footer.Height);
                pdfContentByte.LineTo(legendLeft + 128f, 35f + verticalOffset + 10f + footer.Height);
                pdfContentByte.Stroke();
                verticalOffset = verticalOffset + 20f;
            }
        }


        /// <summary>
        /// Writes 8-point, left-aligned, unrotated text at the given point, using the writer's run
        /// direction so right-to-left text is shaped correctly.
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
