/*
 * Registers a quote report with the MEF composition container as an IReportType. The importing
 * constructor takes one IReportDetails bundle and keeps its environment. It builds a
 * ReportDataGenerator from the bundle's results summary factory and processed results, then hands
 * that generator to a Quote together with the bundle's page, font, table, settings and logo
 * helpers. The resulting Quote is exposed as Report, while the environment decides on each read
 * whether the report is offered.
 */
using System.ComponentModel.Composition;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.QuoteReport
{
    [Export(typeof(IReportType))]
    public class QuoteReport : IReportType
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        /// <summary>
        /// MEF calls this constructor and supplies the IReportDetails export.
        /// </summary>
        [ImportingConstructor]
        public QuoteReport(IReportDetails reportDetails)
        {
            _lorlaLiaEnvironment = reportDetails.LorlaLiaEnvironment;
            // The generator summarizes the processed results inside its own constructor, so the
            // summary is taken once, when this report is composed.
            var quoteReportDataGenerator = new ReportDataGenerator(reportDetails.ResultsSummaryFactory, reportDetails.ProcessedJobResultsHolder);

            Report = new Quote(reportDetails.Job, reportDetails.PageSizeFactory, reportDetails.PageMarginFactory,
                reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder, reportDetails.RightToLeftText,
                reportDetails.ArialFontFactory, reportDetails.PhraseFactory, reportDetails.PdfCellFactory, reportDetails.PdfTableFactory,
                reportDetails.SettingsCompany, reportDetails.SettingsUser, reportDetails.SettingsTax, reportDetails.LorlaLiaEnvironment,
                reportDetails.ReportCompanyLogoGenerator, reportDetails.SettingsTermsAndConditions, quoteReportDataGenerator);
        }

        /// <summary>
        /// Name and TrackingName return the same localized label.
        /// </summary>
        public string Name => Label.LabelRepository.Quote;

        public string TrackingName => Label.LabelRepository.Quote;

        /// <summary>
        /// The quote is offered only in the business edition; the environment is asked on every read.
        /// </summary>
        public bool IsAvailable => _lorlaLiaEnvironment.IsBusinessEditionActive;

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
