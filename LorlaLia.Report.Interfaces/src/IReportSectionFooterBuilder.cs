namespace LorlaLia.Report.Interfaces
{
    /// <summary>
    /// Builds the footer section of a report page.
    /// </summary>
    public interface IReportSectionFooterBuilder : IReportSectionBuilder
    {
    }
}
