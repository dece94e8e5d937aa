/*
 * Registers the job notes report with MEF as an IReportType. The importing constructor builds the
 * Notes report from the job, factories and settings carried by the shared report details. The
 * display name comes from localized resources, TrackingName stays a fixed string, and the report
 * is always listed as available.
 */
namespace LorlaLia.Reports.JobNotesReport
{
    using System.ComponentModel.Composition;
    using LorlaLia.Report.Interfaces;
    using LorlaLia.Languages.Properties;
	using System.ComponentModel;

    [Export(typeof(IReportType))]
    public class NotesReport : IReportType
    {
        public string Name
        {
            get { return Resources.JobNotes; }
        }

        public string TrackingName
        {
            get { return "JobNotesReport"; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }

        /// <summary>
        /// MEF calls this constructor while composing the export, and the single Notes instance
        /// created here is exposed through Report.
        /// </summary>
        [ImportingConstructor]
        public NotesReport(IReportDetails reportDetails)
        {
            this.Report = new Notes(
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
                reportDetails.PdfCellExtensions,
                reportDetails.SettingsCompany,
                reportDetails.SettingsUser);
        }
    }
}
