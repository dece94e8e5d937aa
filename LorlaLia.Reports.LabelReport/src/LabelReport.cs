/*
 * Builds a label report for optimal cutting patterns from a job's report details and exports it to
 * the reporting host through MEF. The constructor does all the setup: it creates the Label from
 * fifteen report details, sets the category and keeps the measurement formatter that Name uses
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
using LorlaLia.Languages.Properties;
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
			// Each argument is one of the same report details, and they are
			// passed in the order Label's constructor takes them, so reordering them changes which
			// text lands in which parameter.
			Report = new Label(reportDetails.Job,
							   reportDetails.PageSizeFactory,
							   reportDetails.PageMarginFactory,
							   reportDetails.ReportSectionHeaderBuilder,
							   reportDetails.ReportSectionFooterBuilder,
							   reportDetails.RightToLeftText,
							   reportDetails.ArialFontFactory,
							   reportDetails.PhraseFactory,
							   reportDetails.PdfTableFactory,
							   reportDetails.ProcessedJobResultsHolder,
							   reportDetails.OptimizationRenderSettingsGeneralFactory,
							   reportDetails.LorlaLiaEnvironment,
							   reportDetails.NoDataTableBuilder,
							   reportDetails.ThreeOfNineFontFactory,
							   reportDetails.PdfCellFactory);

			Category = ReportCategory.Label;

			// Kept in a field because Name builds its text on every read, after the constructor
			// has returned.
			convertMeasurementsToText = reportDetails.ConvertMeasurementToText;
		}

		public string Name
		{
			get
			{
				// Only slots 0 to 7 are filled, and string.Concat treats the two null slots as
				// empty, so the result is the eight parts joined with no separators.
				string[] name = new string[10];
				name[0] = Resources.PieceLabelsPerSheet;
				name[1] = Resources.PieceLabel;
				name[2] = Resources.Separator;
				name[3] = convertMeasurementsToText.ConvertBaseMeasureToString(6);
				name[4] = Resources.Separator;
				name[5] = Resources.Labels;
				name[6] = Resources.Separator;
				name[7] = convertMeasurementsToText.ConvertBaseMeasureToString(6);

				return string.Concat(name);
			}
		}

        public string TrackingName
        {
            // Fixed key that does not change with the language, unlike the localised Name.
            get { return "LabelReport"; }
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
