/*
 * Describes a report type by its name, availability, copy count, category, the report itself and a
 * tracking name.
 */
namespace LorlaLia.Report.Interfaces
{
    public interface IReportType
    {
        string Name { get; }
        bool IsAvailable { get; }
        int Copies { get; set; }
        ReportCategory Category { get; }
        IReport Report { get; }
        string TrackingName { get; }
    }
}
