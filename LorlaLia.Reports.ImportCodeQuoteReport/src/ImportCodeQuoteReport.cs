/*
 * Registers the import-code quote with MEF as a report type. It gives the report a localized
 * display name and a fixed tracking name, and builds an ImportCodeQuote from the shared report
 * details supplied during composition.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;


namespace LorlaLia.Reports.ImportCodeQuoteReport
{
    [Export(typeof(IReportType))]
    public class ImportCodeQuoteReport:IReportType
    {
        public string Name
        {
            get
            {
                // Joins the localized quote and import-code labels with a spaced dash, so the name
                // follows the current UI language.
                return string.Join(" - ", new List<string>
                {
                    Resources.Quote,
                    Resources.ImportCode 
                });
            }
        }

        public string TrackingName
        {
            get { return "Quote - Import Code"; }
        }

        public bool IsAvailable
        {
            // No condition hides this report; it is always offered.
            get { return true; }
        }
        public int Copies{ get; set; }

        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }

        /// <summary>
        /// MEF calls this constructor and supplies IReportDetails; each dependency is passed on by
        /// position, so the order must match ImportCodeQuote's parameter list.
        /// </summary>
        [ImportingConstructor]
        public ImportCodeQuoteReport(IReportDetails reportDetails)
        {
            Report = new ImportCodeQuote(reportDetails.Job, reportDetails.PageSizeFactory, reportDetails.PageMarginFactory,
                                reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder, reportDetails.RightToLeftText, reportDetails.ArialFontFactory,
                                reportDetails.PhraseFactory, reportDetails.PdfCellFactory, reportDetails.PdfTableFactory, reportDetails.ResultsSummaryFactory,
                                reportDetails.ProcessedJobResultsHolder, reportDetails.SettingsCompany, reportDetails.SettingsUser, reportDetails.SettingsTax, reportDetails.LorlaLiaEnvironment, 
                                reportDetails.ReportCompanyLogoGenerator,reportDetails.SettingsTermsAndConditions);
        }
    }
}
