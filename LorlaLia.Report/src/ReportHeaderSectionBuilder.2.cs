using iTextSharp.text;
using iTextSharp.text.pdf;

using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public class ReportHeaderSectionBuilder : IReportSectionHeaderBuilder
    {
        public ReportHeaderSectionBuilder()
        {
        }

        /// <summary>
        /// Delegates table construction to StandardReportHeaderBuilder, then records the table's
        /// total height as the page space the header section occupies.
        /// </summary>
        public IReportSection Build(Document document, PdfWriter writer)
        {
            var reportHeader = new ReportSection();

            var builder = new StandardReportHeaderBuilder();

            reportHeader.Table = builder.BuildHeaderTable(document, writer);

            // When no table is built, the height is zero and the null table is not dereferenced.
            reportHeader.Height = reportHeader.Table != null ? reportHeader.Table.TotalHeight : 0;

            return reportHeader;
        }
    }
}
