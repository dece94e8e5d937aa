/*
 * Builds a report section, meaning a table plus its height, for a given document and writer.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportSectionBuilder
    {
        IReportSection Build(Document document, PdfWriter writer);
    }
}
