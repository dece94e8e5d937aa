/*
 * Produces the company logo as an iTextSharp table, so it can be placed like any other table.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportCompanyLogoGenerator
    {
        PdfPTable GenerateLogo();
    }
}
