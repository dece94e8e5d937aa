/*
 * Registers a cutting-list report with holes and grooving through MEF as an IReportType. The
 * importing constructor takes an IReportDetails and passes its job, page, font, table and cell
 * factories, processed results and localization helpers to a new CuttingListHolesGrooving, which
 * the Report property exposes.
 */
using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.CuttingListHolesGroovingReport
{
    [Export(typeof(IReportType))]
    public class CuttingListHolesGroovingReport : IReportType
    {
        public string Name 
        { 
            get { return Languages.Properties.Resources.CuttingListWithHolesAndGrooving; }
        }

        /// <summary>
        /// Unlike Name, which comes from localized resources, this value is a fixed English string
        /// and stays the same in every language.
        /// </summary>
        public string TrackingName
        {
            get { return "Cutting List With Holes and Grooving"; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }

        [ImportingConstructor]
        public CuttingListHolesGroovingReport(IReportDetails reportDetails)
        {
            Report = new CuttingListHolesGrooving(reportDetails.Job, reportDetails.PageSizeFactory,
                reportDetails.PageMarginFactory, reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder,
                reportDetails.RightToLeftText, reportDetails.ArialFontFactory, reportDetails.PhraseFactory,
                reportDetails.PdfCellFactory, reportDetails.PdfTableFactory, reportDetails.ProcessedJobResultsHolder, 
                reportDetails.ConvertMeasurementToText, reportDetails.SettingsLocalization, reportDetails.PdfCellExtensions);
        }
    }
}
