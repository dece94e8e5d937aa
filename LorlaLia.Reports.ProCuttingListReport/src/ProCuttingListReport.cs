using System.ComponentModel.Composition;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.ProCuttingListReport
{
    /// <summary>
    /// Exported through MEF as an IReportType so the host offers the barcoded cutting list; it is
    /// available only in the business edition.
    /// </summary>
    [Export(typeof(IReportType))]
    public class ProCuttingListReport : IReportType
    {
        private readonly IReportDetails _reportDetails;

        [ImportingConstructor]
        public ProCuttingListReport(IReportDetails reportDetails)
        {
            Report = new ProCuttingList(reportDetails.Job,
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
                                        reportDetails.SettingsLocalization,
                                        reportDetails.PdfCellExtensions,
                                        reportDetails.ThreeOfNineFontFactory,
                                        reportDetails.LorlaLiaEnvironment.IsBusinessEditionActive);
            _reportDetails = reportDetails;
        }

        public string Name
        {
            get
            {
                string name = Resources.CuttingList + " - " + Resources.WithBarcode;
                return IsAvailable ? name : name + " (" + Resources.LorlaLiaPro + " required)";
            }
        }

        public string TrackingName
        {
            get { return "ProCuttingListReport"; }
        }

        public bool IsAvailable
        {
            get { return _reportDetails.LorlaLiaEnvironment.IsBusinessEditionActive; }
        }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
