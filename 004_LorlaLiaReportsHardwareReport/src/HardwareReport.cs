using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.Enums;
using LorlaLia.ReportsShared.ExportHelpers.DataGenerators;
using LorlaLia.ReportsShared.ExportHelpers.DataGenerators.Items;
using LorlaLia.Settings;

namespace LorlaLia.Reports.HardwareReport
{
    /// <summary>
    /// MEF exports this class as an IReportType, so the host discovers it by composition rather
    /// than by a direct reference; removing the attribute hides the report.
    /// </summary>
    [Export(typeof(IReportType))]
	public class HardwareReport : IReportType
	{
		/// <summary>
		/// MEF must supply IReportDetails when it builds this export; if that cannot be resolved,
		/// composition of this report fails.
		/// </summary>
		[ImportingConstructor]
		public HardwareReport(IReportDetails reportDetails)
		{ 
			Report = new Hardware(
                    reportDetails.ApplicationInformationReportData,
			        reportDetails.FinishingReportData,
			        reportDetails.JobReportData,
			        reportDetails.MachineReportData,
			        reportDetails.MaterialPlacementReportData,
			        reportDetails.NestReportData,
			        reportDetails.NestingSummaryReportData,
			        reportDetails.PartReportData,
			        reportDetails.SheetReportData,
			        new HardwareReportDataGenerator(reportDetails.ConsumableItemIterator));
		}

        public string Name => HardwareReportResources.HardwareReport;
        public string TrackingName { get { return ReportTrackingNameEnum.Hardware.ToString(); } }
	    /// <summary>
	    /// The report is offered in every edition except the one flagged by
	    /// CommonSettings.IsGrainit.
	    /// </summary>
	    public bool IsAvailable => !CommonSettings.IsGrainit;

        public int Copies { get; set; }
        /// <summary>
        /// Category is never assigned here, so it stays at the enum's default value.
        /// </summary>
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
	}
}
