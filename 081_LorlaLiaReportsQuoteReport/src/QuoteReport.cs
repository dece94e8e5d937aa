using System.ComponentModel.Composition;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// MEF discovers this class through the IReportType export, so removing or changing the
    /// exported type hides the quote from the report list.
    /// </summary>
    [Export(typeof(IReportType))]
    public class QuoteReport : IReportType
    {
        /// <summary>
        /// MEF uses this constructor to supply IReportDetails; the quote and its data generator are
        /// built once here, at composition time.
        /// </summary>
        [ImportingConstructor]
        public QuoteReport(IReportDetails reportDetails)
        {
            var lorlaLiaEnvironment = reportDetails.LorlaLiaEnvironment;
            var job = reportDetails.Job;
            var settingsCompany = reportDetails.SettingsCompany;
            var resultsSummary = reportDetails.ResultsSummary;
            var specificationDescription = reportDetails.SpecificationDescription;
            var glassLeadTime = reportDetails.GlassLeadTime;
            var glassTotalsPricesVisibilitySetting = reportDetails.GlassTotalsPricesVisibilitySetting;
            var applyVatInGlassTotal = reportDetails.ApplyVatInGlassTotal;
            var quoteReportValidUntilDays = reportDetails.QuoteReportValidUntilDays;
            var quoteReportMarkUp = reportDetails.QuoteReportMarkUp;
            var quoteDebranding = reportDetails.QuoteDebranding;
            var quoteReportDebrandingTelephoneNumber = reportDetails.QuoteReportDebrandingTelephoneNumber;
            var quoteReportDebrandingFreeEmailAddress = reportDetails.QuoteReportDebrandingFreeEmailAddress;
            var actionAndNote = reportDetails.ActionAndNote;
            var printTermsAndConditions = reportDetails.PrintTermsAndConditions;
            var termsAndConditionsToPrint = reportDetails.TermsAndConditionsToPrint;
            var quoteReportDataGenerator = new ReportDataGenerator(reportDetails.ResultsSummaryFactory, reportDetails.ProcessedJobResultsHolder);

            // Arguments are positional, so their order must match the Quote constructor exactly.
            Report = new Quote(lorlaLiaEnvironment, job, settingsCompany, resultsSummary, specificationDescription, glassLeadTime, glassTotalsPricesVisibilitySetting, applyVatInGlassTotal, quoteReportValidUntilDays, quoteReportMarkUp, quoteDebranding, quoteReportDebrandingTelephoneNumber, quoteReportDebrandingFreeEmailAddress, actionAndNote, printTermsAndConditions, termsAndConditionsToPrint, quoteReportDataGenerator);
        }

        public string Name => Label.LabelRepository.Quote;

        public string TrackingName => Label.LabelRepository.Quote;

        /// <summary>
        /// The quote is offered only when the report flavour is Internal.
        /// </summary>
        public bool IsAvailable => LorlaLiaVersion.ReportFlavour == ReportFlavour.Internal;

        public int Copies { get; set; }

        /// <summary>
        /// Category is never assigned here, so it keeps its default value.
        /// </summary>
        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
