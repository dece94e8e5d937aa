/*
 * Exposes a label report type through MEF by exporting it as IReportType, building a Label report
 * from the services in IReportDetails when the container constructs it. The constructor also keeps
 * the measurement converter so Name can show the fixed label dimensions as text. Category and
 * Report are set only in the constructor; Copies is a plain stored value.
 */
using System.Globalization;
using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;

namespace LorlaLia.Reports.LabelReport2
{
	/// <summary>
	/// Report type for labels
	/// </summary>
	[Export(typeof(IReportType))]
	public class LabelReport2 : IReportType
	{
		/// <summary>
		/// Label size in base measurement units; in this class it is read only by Name and is not
		/// passed to Label.
		/// </summary>
		private const double LabelWidth = 99.1;
		private const double LabelHeight = 38.1;

		/// <summary>
		/// MEF calls this constructor with the shared IReportDetails; every Label dependency is
		/// read from it.
		/// </summary>
		[ImportingConstructor]
		public LabelReport2(IReportDetails reportDetails)
		{
			Report = new Label(
				reportDetails.Job,
				reportDetails.PageSizeFactory,
				reportDetails.PageMarginFactory,
				reportDetails.ReportSectionHeaderBuilder,
				reportDetails.ReportSectionFooterBuilder,
				reportDetails.RightToLeftText,
				reportDetails.ArialFontFactory,
				reportDetails.PhraseFactory,
				reportDetails.PdfTableFactory,
				reportDetails.ProcessedJobResultsHolder,
				reportDetails.ConvertMeasurementToText,
				reportDetails.LorlaLiaEnvironment,
				reportDetails.NoDataTableBuilder,
				reportDetails.ThreeOfNineFontFactory,
				reportDetails.PdfCellFactory);

            Category = ReportCategory.Label;
            // Name dereferences renderer, so it must be assigned here before Name is read.
            renderer = reportDetails.ConvertMeasurementToText;
		}

        #region IReportType Members
        private IConvertMeasurementToText renderer;

        /// <summary>
        /// Gets the name of the report
        /// </summary>
        /// <value>
        /// The name of the report.
        /// </value>
        public string Name
        {
            get 
            {
                // Joins resource strings with both converted dimensions, so 99.1 and 38.1 appear
                // as the converter's text around the x resource; Sheet and Layout are joined with
                // no space.
                return Resources.PieceLabelsPerSheetLayout2 +
                    " " + Resources.Labels +
                    " " + Resources.Sheet + Resources.Layout +
                    " " + this.renderer.ConvertBaseMeasureToString(LabelWidth) +
                    " " + Resources.x +
                    " " + this.renderer.ConvertBaseMeasureToString(LabelHeight);
            }
        }

        /// <summary>
        /// Gets the tracking name.
        /// </summary>
        /// <value>
        /// The tracking name.
        /// </value>
        public string TrackingName
        {
            get
            {
                // A fixed, language-independent key, unlike Name, which depends on resources.
                return "register.barcodelabelreport";
            }
        }

		/// <summary>
		/// No condition is checked, so this report type is always offered.
		/// </summary>
		public bool IsAvailable
		{
			get { return true; }
		}

		private int copies;
		/// <summary>
		/// Defaults to 0 and accepts any value, including negatives, without checks.
		/// </summary>
		public int Copies
		{
			get { return copies; }
			set { copies = value; }
		}

		public ReportCategory Category { get; private set; }	
       
		public IReport Report { get; private set; }
        #endregion
	}
}
