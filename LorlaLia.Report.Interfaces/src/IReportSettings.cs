/*
 * Page layout choices for one report: whether it starts on a new page, whether the header shows on
 * the first page, footer visibility, page size, orientation and margins.
 */
namespace LorlaLia.Report.Interfaces
{
    public interface IReportSettings
    {
        bool StartOnNewPage { get; set; }
        bool ShowHeaderOnFirstPage { get; set; }
        bool ShowFooter { get; set; }
        IPageSize PageSize { get; set; }
        PageOrientation Orientation { get; set; }
        IPageMargin Margin { get; set; }
    }
}
