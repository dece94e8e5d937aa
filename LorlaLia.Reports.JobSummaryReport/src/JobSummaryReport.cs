namespace LorlaLia.Reports.JobSummaryReport
{
    using System.ComponentModel.Composition;
    using LorlaLia.Report.Interfaces;
    using LorlaLia.Languages.Properties;

    /// <summary>
    /// Exported through MEF so the host can find this report and offer it as a report type.
    /// </summary>
    [Export(typeof(IReportType))]
    public class JobSummaryReport : IReportType
    {
        public string Name
        {
            get { return Resources.JobSummary; }
        }

        public string TrackingName
        {
            get { return "JobSummaryReport"; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }

        /// <summary>
        /// MEF calls this constructor and supplies the report details; the job, its results and every
        /// factory the report uses come from them.
        /// </summary>
        [ImportingConstructor]
        public JobSummaryReport(IReportDetails reportDetails)
        {
            this.Report = new Summary(
                reportDetails.Job,
                reportDetails.PageSizeFactory,
                reportDetails.PageMarginFactory,
                reportDetails.ReportSectionHeaderBuilder,
                reportDetails.ReportSectionFooterBuilder,
                reportDetails.RightToLeftText,
                reportDetails.ArialFontFactory,
                reportDetails.PhraseFactory,
                reportDetails.PdfCellFactory,
                reportDetails.PdfTableFactory,
                reportDetails.ProcessedJobResultsHolder,
                reportDetails.ConvertMeasurementToText,
                reportDetails.PdfCellExtensions,
                new JobSummaryReportDataGenerator(
                    reportDetails.ResultsSummaryEdgingTotalLengths,
                    reportDetails.ProcessedJobResultsHolder,
                    reportDetails.ConvertMeasurementToText));
        }
    }
}
