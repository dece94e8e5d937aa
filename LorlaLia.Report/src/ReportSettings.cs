/*
 * Settable page layout for a report: size, orientation, margins, and flags for new-page start,
 * first-page header and footer.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public class ReportSettings : IReportSettings
    {
        public bool StartOnNewPage { get; set; }
        public bool ShowHeaderOnFirstPage { get; set; }
        public bool ShowFooter { get; set; }
        public IPageSize PageSize { get; set; }
        public PageOrientation Orientation { get; set; }
        public IPageMargin Margin { get; set; }
    }
}
