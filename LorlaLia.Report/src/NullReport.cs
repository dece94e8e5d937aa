/*
 * An IReportType with no behavior. IsAvailable, Category and Report are never set here, so they
 * keep their default values.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class NullReport : IReportType
    {
        public string Name { get; set; }
        public bool IsAvailable { get; private set; }
        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
        public string TrackingName { get; set; }
    }
}
