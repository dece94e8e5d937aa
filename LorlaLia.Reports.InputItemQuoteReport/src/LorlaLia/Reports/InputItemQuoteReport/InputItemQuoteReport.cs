/*
 * Registers an Input Item Quote report type for MEF discovery and builds its InputItemQuote report
 * once, from the services and settings in the injected report details.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.InputItemQuoteReport
{
    /// <summary>
    /// Exported under the IReportType contract, so importers of that contract find this class
    /// without referencing it.
    /// </summary>
    [Export(typeof(IReportType))]
    public class InputItemQuoteReport : IReportType
    {
        [ImportingConstructor]
        public InputItemQuoteReport(IReportDetails reportDetails)
        {
            // Report has a private setter, so each instance keeps this one report, bound to the
            // job in reportDetails.
            Report = new InputItemQuote(reportDetails.Job,
                reportDetails.PageSizeFactory, reportDetails.PageMarginFactory,
                reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder,
                reportDetails.RightToLeftText, reportDetails.ArialFontFactory, reportDetails.PhraseFactory,
                reportDetails.PdfCellFactory, reportDetails.PdfTableFactory, reportDetails.ResultsSummaryFactory,
                reportDetails.ProcessedJobResultsHolder, reportDetails.SettingsCompany, reportDetails.SettingsUser,
                reportDetails.SettingsTax, reportDetails.LorlaLiaEnvironment, reportDetails.ReportCompanyLogoGenerator,
                reportDetails.SettingsTermsAndConditions);
        }

        public string Name
        {
            // Joins the localized Quote and InputItems resources with one space, so the name
            // follows the resource culture.
            get { return string.Join(" ", new List<string> { Resources.Quote, Resources.InputItems }); }
        }

        public string TrackingName
        {
            // Fixed text, unlike Name, so it stays the same in every language.
            get { return "Input Item Quote"; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
