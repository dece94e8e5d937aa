/*
 * One printable report, made of its settings, its header and footer sections and an availability
 * flag, with methods that render the body, header and footer into an iTextSharp document through
 * its writer.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReport
    {
        IReportSettings Settings { get; }        
        IReportSection Header { get; }        
        IReportSection Footer { get; }
        bool IsAvailable { get; set; }

        void Generate(Document document, PdfWriter writer);        
        void RenderHeader(Document document, PdfWriter writer);        
        void RenderFooter(Document document, PdfWriter writer);        
    }
}
