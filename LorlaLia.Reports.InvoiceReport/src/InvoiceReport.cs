namespace LorlaLia.Reports.InvoiceReport
{
    using System.ComponentModel.Composition;

    using LorlaLia.Languages.Properties;
    using LorlaLia.Report.Interfaces;

    /// <summary>
    /// Invoice report for shipping custom order
    /// </summary>
    [Export(typeof(IReportType))]
    public class InvoiceReport : IReportType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref = "InvoiceReport"/> class.
        /// </summary>
        /// <param name="reportDetails">The report details.</param>
        [ImportingConstructor]
        public InvoiceReport(IReportDetails reportDetails)
        {
            // MEF calls this constructor when it composes the export, so the invoice is built
            // once, from the values reportDetails holds at that point. The results and their
            // summary factory go only to the data generator, not to the invoice itself.
            this.Report = new Invoice(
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
                reportDetails.SettingsTax,
                reportDetails.SettingsCompany,
                reportDetails.SettingsUser,
                reportDetails.LorlaLiaEnvironment,
                reportDetails.ReportCompanyLogoGenerator,
                reportDetails.SettingsTermsAndConditions,
                new InvoiceReportDataGenerator(reportDetails.ResultsSummaryFactory, reportDetails.ProcessedJobResultsHolder));
        }

        /// <summary>
        /// Gets the name of the Report
        /// </summary>
        public string Name
        {
            // The display name is read from the language resources on every access rather than stored.
            get { return Resources.Invoice; }
        }

        /// <summary>
        /// Gets the name of the Report type which should be tracked
        /// </summary>
        public string TrackingName
        {
            // The tracking name is a separate resource entry from the display name, so the two
            // can differ.
            get { return Resources.JobInvoice; }
        }

        /// <summary>
        /// Gets a value indicating whether the Report is available.
        /// </summary>
        public bool IsAvailable
        {
            // This report is always offered, with no condition on the job, settings or results.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the number of copies of the report.
        /// </summary>
        public int Copies { get; set; }

        /// <summary>
        /// Gets the Report Category
        /// </summary>
        public ReportCategory Category { get; private set; }

        /// <summary>
        /// Gets the Report
        /// </summary>
        public IReport Report { get; private set; }
    }
}
