/*
 * Exposes the hardware report to MEF as an IReportType, building its Hardware report once from the
 * injected details and a data generator over the job.
 */
using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.Enums;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.HardwareReport
{
    /// <summary>
    /// This export lets a MEF container discover the class among report types.
    /// </summary>
    [Export(typeof(IReportType))]
	public class HardwareReport : IReportType
	{
		[ImportingConstructor]
		public HardwareReport(IReportDetails reportDetails)
		{ 
			// Shared builders and factories pass through unchanged; only the data generator is
			// created here, from the job.
			Report = new Hardware(
                    reportDetails.PageSizeFactory,
                    reportDetails.PageMarginFactory,
                    reportDetails.ReportSectionHeaderBuilder,
                    reportDetails.ReportSectionFooterBuilder,
                    reportDetails.RightToLeftText,
                    reportDetails.ArialFontFactory,
                    reportDetails.PhraseFactory,
                    reportDetails.PdfCellFactory,
                    reportDetails.PdfTableFactory,
                    reportDetails.PdfCellExtensions,
                    new HardwareReportDataGenerator(reportDetails.Job));
		}

        public string Name => Resources.Hardware;
        /// <summary>
        /// Uses the enum member's name, so renaming that member changes the tracking string.
        /// </summary>
        public string TrackingName { get { return ReportTrackingNameEnum.Hardware.ToString(); } }
	    /// <summary>
	    /// The report is offered in every edition.
	    /// </summary>
	    public bool IsAvailable => true;

        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
	}
}
