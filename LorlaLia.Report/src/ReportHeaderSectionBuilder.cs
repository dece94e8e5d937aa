/*
 * Produces a PDF report header section by handing table creation to StandardReportHeaderBuilder
 * and wrapping the result in a ReportSection.
 */
namespace LorlaLia.Report
{
    #region

    using global::LorlaLia.Report.Interfaces;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    #endregion

    public class ReportHeaderSectionBuilder : IReportSectionHeaderBuilder
    {
        #region Fields

        #endregion

        #region Construction

        public ReportHeaderSectionBuilder()
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Each call makes a fresh section and builder, so nothing carries over between builds.
        /// </summary>
        public IReportSection Build(Document document, PdfWriter writer)
        {
            var reportSection = new ReportSection();
            var builder = new StandardReportHeaderBuilder();
            reportSection.Table = builder.BuildHeaderTable(document, writer);
            // The null check keeps a missing table from throwing when its height is read.
            reportSection.Height = reportSection.Table != null ? reportSection.Table.TotalHeight : 0;
            return reportSection;
           
        }

        #endregion

    }
}
