/*
 * A rendered header or footer section: its table and the height it occupies on the page.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportSection
    {
        float Height { get; set; }
        PdfPTable Table { get; set; }
    }
}
