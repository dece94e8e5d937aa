using System.ComponentModel.Composition;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.LayoutNGReport
{
    /// <summary>
    /// Exported through MEF so the host offers the job layout without occurrence grouping as a
    /// report type; the layout and everything it uses come from the report details.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LayoutNGReport : IReportType
    {
        [ImportingConstructor]
        public LayoutNGReport(IReportDetails reportDetails)
        {
            Report = new JobNoGroupingLayout(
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
                reportDetails.OptimizationRenderSettingsGeneralFactory,
                reportDetails.OptimizationRenderSettings,
                reportDetails.EdgingDashPatterns,
                reportDetails.ConvertMeasurementToText,
                reportDetails.UniqueLayoutDisplayGenerator,
                reportDetails.SheetPanelsFactory,
                reportDetails.RenderRectFactory,
                reportDetails.PanelLabelTextDeterminer,
                reportDetails.SettingsLocalization,
                reportDetails.NoDataTableBuilder,
                reportDetails.LorlaLiaEnvironment,
                reportDetails.PdfCellExtensions,
                reportDetails.BaseFontFactory);
        }

        public string Name
        {
            get { return Resources.JobLayout + " - " + Resources.NoOccuranceGrouping; }
        }

        public string TrackingName
        {
            get { return "LayoutNGReport"; }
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
