namespace LorlaLia.Report.Interfaces
{
    /// <summary>
    /// Builds the header section of a report page.
    /// </summary>
    public interface IReportSectionHeaderBuilder : IReportSectionBuilder
    {
    }
}
