/*
 * Builds a label report for optimal cutting patterns from a job's report details and exports it to
 * the reporting host through MEF. The constructor does all the setup: it creates the Label from
 * fifteen resource lines, sets the category and keeps the measurement formatter that Name uses
 * later. Name joins tracking resources, report type titles and unit text into one string on every
 * read, while the other properties are simple values the host reads.
 */
using System.ComponentModel.Composition;
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.Report.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Resources;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Reports.LabelReport
{
    [Export(typeof(IReportType))]
    public class LabelReport : IReportType
	{
		/// <summary>
		/// MEF calls this constructor and supplies the IReportDetails export.
		/// </summary>
		[ImportingConstructor]
		public LabelReport(IReportDetails reportDetails)
		{
			// Each argument is one formatted line from the same report details, and they are
			// passed in the order Label's constructor takes them, so reordering them changes which
			// text lands in which parameter.
			Report = new Label(LabelReportResources.Report_Summary_Customer_Spec_Line_1(reportDetails),
							   LabelReportResources.Report_Summary_Billet(reportDetails),
							   LabelReportResources.Report_Summary_PatternLabel(reportDetails),
							   LabelReportResources.Report_Summary_Part_Num(reportDetails),
							   LabelReportResources.Report_Summary_Sequence(reportDetails),
							   LabelReportResources.Report_Summary_Degrees(reportDetails),
							   LabelReportResources.Report_Summary_Material_Grade(reportDetails),
							   LabelReportResources.Report_Summary_Material_Size(reportDetails),
							   LabelReportResources.Report_Summary_Material_Length(reportDetails),
							   LabelReportResources.Report_Summary_Piece_Count(reportDetails),
							   LabelReportResources.Report_Summary_Job_Num(reportDetails),
							   LabelReportResources.Report_Summary_Operator_Num(reportDetails),
							   LabelReportResources.Report_Summary_Optimize_Num(reportDetails),
							   LabelReportResources.Report_Summary_Part_End_Operations(reportDetails),
							   LabelReportResources.Report_Summary_Customer_Spec(reportDetails));

			Category = ReportCategory.OptimalPatternLabel;

			// Kept in a field because Name builds its text on every read, after the constructor
			// has returned.
			convertMeasurementsToText = reportDetails.MeasurementFormat;
		}

		public string Name
		{
			get
			{
				// Only slots 0 to 7 are filled, and string.Concat treats the two null slots as
				// empty, so the result is the eight parts joined with no separators.
				string[] name = new string[10];
				name[0] = LabelResources.Label_Standard_Tracking_Name;
				name[1] = ReportResources.ReportType_optimal_pattern_label;
				name[2] = LabelResources.Label_Standard_Tracking_Key;
				name[3] = convertMeasurementsToText.GetUnitDisplayText(6);
				name[4] = LabelResources.Label_Standard_Tracking_Key;
				name[5] = ReportResources.ReportType_material_planning;
				name[6] = LabelResources.Label_Standard_Tracking_Key;
				name[7] = convertMeasurementsToText.GetUnitDisplayText(6);

				return string.Concat(name);
			}
		}

        public string TrackingName
        {
            // Uses the same resource as the first part of Name.
            get { return LabelResources.Label_Standard_Tracking_Name; }
        }

        public bool IsAvailable
        {
            // Always true, so this report always reports itself as available.
            get { return true; }
        }

        /// <summary>
        /// The constructor never sets this, so it stays 0 until the host assigns it.
        /// </summary>
        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }

        public IReport Report
        {
            get; private set;
        }

        private IConvertMeasurementToText convertMeasurementsToText;
	}
}
