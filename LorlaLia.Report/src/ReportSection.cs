/*
 * Pairs an iTextSharp PDF table with a height value for one report section.
 */
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public class ReportSection : IReportSection
    {
        public float Height { get; set; }
        public PdfPTable Table { get; set; }
    }
}
