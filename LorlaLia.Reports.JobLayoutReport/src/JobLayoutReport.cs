/*
 * Offers the job layout report to MEF as an IReportType and builds its JobLayout from the services
 * held by the injected report details. The same results holder and measurement text converter go
 * both to the layout and to the JobLayoutReportDataGenerator it is given. The details object is
 * kept afterwards so that availability can be read from the current results each time it is asked
 * for.
 */
using LorlaLia.Report.Interfaces;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using System.ComponentModel.Composition;
using LorlaLia.OptimizationRender;
using iTextSharp.text;
using LorlaLia.Report;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Reports.JobLayoutReport
{
    /// <summary>
    /// Export makes this class one of the IReportType parts that MEF can discover and compose.
    /// </summary>
    [Export(typeof(IReportType))]
    public class JobLayoutReport : IReportType
    {
        /// <summary>
        /// Kept only so IsAvailable can reach the processed results holder after construction.
        /// </summary>
        private readonly IReportDetails _reportDetails;

        /// <summary>
        /// MEF calls this constructor and must be able to supply an IReportDetails, or composition
        /// of this part fails.
        /// </summary>
        [ImportingConstructor]
        public JobLayoutReport(IReportDetails reportDetails)
        {
            // The report is built once per instance, and its generator gets the same results and
            // text converter as the layout.
            this.Report = new JobLayout(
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
                reportDetails.BaseFontFactory,
                new JobLayoutReportDataGenerator(reportDetails.ProcessedJobResultsHolder, reportDetails.ConvertMeasurementToText)
                );
            // Stored after the layout is built. The layout itself receives the individual
            // services, not this object.
            _reportDetails = reportDetails;
        }
        /// <summary>
        /// Name and TrackingName return the same resource string, so both show the same value under
        /// whatever culture the resources resolve to.
        /// </summary>
        public string Name
        {
            get { return LorlaLia.Languages.Properties.Resources.JobLayout; }
        }
        public string TrackingName
        {
            get { return LorlaLia.Languages.Properties.Resources.JobLayout; }
        }

        /// <summary>
        /// Reads the job's results on every call, so availability follows them at the time it is
        /// asked. Results with zero sheets hide the report.
        /// </summary>
        public bool IsAvailable
        {
            // Its available if there are sheets in the plan.
            get { return _reportDetails.ProcessedJobResultsHolder.UsageStatistics.SheetsTotal > 0; }
        }

        /// <summary>
        /// The class never assigns Copies, so it stays zero until a caller sets it.
        /// </summary>
        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        /// <summary>
        /// Set only in the constructor, so every caller gets the single JobLayout built there.
        /// </summary>
        public IReport Report { get; private set; }
    }
}
