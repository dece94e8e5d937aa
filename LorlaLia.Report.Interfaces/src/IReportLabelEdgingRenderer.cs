/*
 * Draws the edging marks for one optimised panel onto a label through a PdfWriter, using the given
 * base font for any edging text.
 */
using iTextSharp.text.pdf;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportLabelEdgingRenderer
    {
        /// <summary>
        /// This holder is settable, so it has to be assigned before DrawEdging is called if the
        /// implementation reads from it.
        /// </summary>
        IProcessedJobResultsHolder ProcessedJobResultsHolder { get; set; }

        /// <summary>
        /// The height and width offsets position the label on the page, and the remaining floats
        /// set the edging line width, font size, separate width and length offsets, and the label's
        /// own height and width.
        /// </summary>
        void DrawEdging(BaseFont baseFont,
                        PdfWriter pdfWriter,
                        IOptimizedPanel panel,
                        float heightOffset,
                        float widthOffset,
                        float EdgingLineWidth,
                        float EdgingFontSize,
                        float EdgingFontOffsetWidth,
                        float EdgingFontOffsetLength,
                        float EdgingOffsetWidth,
                        float EdgingOffsetLength,
                        float LabelHeight,
                        float LabelWidth);
    }
}
