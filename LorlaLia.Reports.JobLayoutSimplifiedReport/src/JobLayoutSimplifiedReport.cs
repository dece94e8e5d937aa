/*
 * Exported through MEF as one IReportType, this class is built by the container, which supplies
 * the host's IReportDetails. Its constructor hands every library, renderer and calculator from
 * those details to a JobLayoutSimplified, which becomes the Report. The other properties give the
 * display name, tracking key, copy count and edition-gated availability.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.JobLayoutSimplifiedReport
{
    [Export(typeof (IReportType))]
    public class JobLayoutSimplifiedReport : IReportType
    {
        private readonly IReportDetails _reportDetails;

        [ImportingConstructor]
        public JobLayoutSimplifiedReport(IReportDetails reportDetails)
        {
            // The arguments are positional, so their order must match the JobLayoutSimplified
            // constructor's parameter order.
            Report = new JobLayoutSimplified(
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
                reportDetails.NoDataTableBuilder,
                reportDetails.BaseFontFactory,
                reportDetails.PdfCellExtensions,
                reportDetails.LorlaLiaEnvironment
                );
            _reportDetails = reportDetails;
        }

        /// <summary>
        /// Copies picks the noun, so 1 gives Resources.Sheet, and 0 (the default before Copies is set)
        /// or 2 gives Resources.Sheets.
        /// </summary>
        public string Name { get { return string.Format(CultureInfo.InvariantCulture, Resources.JobLayoutSimplifiedReportName, Copies, Copies == 1 ? Resources.Sheet : Resources.Sheets); } }

        public string TrackingName { get { return "Job.Layout.Simplified"; } }

        /// <summary>
        /// This is checked again on every read, against the edition the job layout reports need.
        /// </summary>
        public bool IsAvailable { get { return _reportDetails.LorlaLiaEnvironment.IsBusinessEditionActive; } }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
    }
}
