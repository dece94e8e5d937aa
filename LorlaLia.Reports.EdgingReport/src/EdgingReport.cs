/*
 * Registers the edging report with MEF as an IReportType so a composition container can find it,
 * and wraps an Edging report built from the services in an injected IReportDetails. Name,
 * TrackingName and IsAvailable are worked out each time they are read.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.ComponentModel.Composition;

namespace LorlaLia.Reports.EdgingReport
{
    [Export(typeof(IReportType))]
    public class EdgingReport : IReportType
    {
        [ImportingConstructor]
        public EdgingReport(IReportDetails reportDetails)
        {
            // The services are passed in the order the Edging constructor takes them.
            Report = new Edging(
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
                reportDetails.PdfCellExtensions);
        }

        public string Name
        {
            get { return Resources.Edging; }
        }

        public string TrackingName
        {
            // This is a fixed, untranslated key, unlike Name, which comes from localized
            // resources.
            get { return "Edging"; }
        }

        public bool IsAvailable
        {
            get
            {
                // The setting is read on every access, so a change to it shows up without
                // rebuilding this object.
                return SettingsManager.EnableEdgingReport;
            }
        }

        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
    }
}
