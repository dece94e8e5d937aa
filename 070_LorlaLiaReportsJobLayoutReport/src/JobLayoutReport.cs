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
    /// Exported as an IReportType through MEF so the report list picks it up by composition, with
    /// no registration call in code.
    /// </summary>
    [Export(typeof(IReportType))]
    public class JobLayoutReport : IReportType
    {
        /// <summary>
        /// MEF uses this constructor; every dependency the layout needs is taken from the single
        /// IReportDetails import.
        /// </summary>
        [ImportingConstructor]
        public JobLayoutReport(IReportDetails reportDetails)
        {
            // The report is built once per instance, and its generator gets the same Job and
            // Factory as the layout.
            this.Report = new JobLayout(
                reportDetails.JobSession,
                reportDetails.Preferences,
                reportDetails.Jobs,
                reportDetails.Stocks,
                reportDetails.Patterns,
                reportDetails.StockItem,
                reportDetails.Optimizer,
                reportDetails.Renderer,
                reportDetails.Log,
                reportDetails.RenderSettings,
                reportDetails.Job,
                reportDetails.Materials,
                reportDetails.Settings,
                reportDetails.Measurements,
                reportDetails.Factory,
                reportDetails.Plan,
                reportDetails.Parts,
                reportDetails.Edgings,
                reportDetails.Company,
                reportDetails.Client,
                reportDetails.Languages,
                reportDetails.Units,
                reportDetails.Formatter,
                reportDetails.PageSettings,
                new JobLayoutReportDataGenerator(reportDetails.Job, reportDetails.Factory)
                );
        }
        public string Name
        {
            get { return LorlaLia.Reports.JobLayoutReport.Resources.LocalizableMessages.ReportType_JobLayout; }
        }
        public string TrackingName
        {
            get { return LorlaLia.Reports.JobLayoutReport.Resources.LocalizableMessages.ReportType_JobLayout_Tracking; }
        }

        /// <summary>
        /// Reads CurrentPlan on every call, so availability follows the plan at the time it is
        /// asked. A plan with zero stock items hides the report.
        /// </summary>
        public bool IsAvailable
        {
            // Its available if there are sheets in the plan.
            get { return this.Report.CurrentPlan.StockItemsCount > 0; }
        }

        public int Copies { get; set; }

        /// <summary>
        /// Never assigned here, so it keeps the default enum value.
        /// </summary>
        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
