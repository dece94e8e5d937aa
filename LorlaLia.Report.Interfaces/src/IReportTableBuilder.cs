/*
 * Builds one iTextSharp table and takes no inputs beyond what the builder already holds.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportTableBuilder
    {
        PdfPTable Build();
    }
}
