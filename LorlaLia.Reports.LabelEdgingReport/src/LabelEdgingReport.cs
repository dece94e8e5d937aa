/*
 * Exposes a label-edging report to MEF as an IReportType. The importing constructor builds the
 * LabelEdging report from the dependencies carried by IReportDetails. It also keeps the
 * measurement converter, which the Name getter uses on each read to add the label's width and
 * height to localized title text. Category, Report and the converter are set only during
 * construction.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;
using System;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using System.ComponentModel.Composition;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Reports.LabelEdgingReport
{
    /// <summary>
    /// The Export attribute lets a MEF container find this class when it gathers IReportType parts.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LabelEdgingReport : IReportType
    {
        #region DI

        /// <summary>
        /// MEF calls this constructor and supplies the IReportDetails instance from the container.
        /// </summary>
        [ImportingConstructor]
        public LabelEdgingReport(IReportDetails reportDetails)
        {
            // The arguments are positional, so their order must match the parameters of the
            // LabelEdging constructor.
            Report = new LabelEdging(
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
                reportDetails.OptimizationRenderSettingsGeneralFactory,
                reportDetails.ConvertMeasurementToText,
                reportDetails.LorlaLiaEnvironment,
                reportDetails.PdfCellFactory,
                reportDetails.NoDataTableBuilder,
                reportDetails.ThreeOfNineFontFactory);

            Category = ReportCategory.Label;
            // Stored because Name needs it after construction, each time the title is read.
            _measurementConverter = reportDetails.ConvertMeasurementToText;
        }

        #endregion

        #region IReportType implementation

        public string Name
        {
            get
            {
                // Sixteen pieces, of which only the odd slots are filled; string.Concat treats the
                // empty even slots as empty text.
                var descList = new string[16];

                descList[1] = Resources.PieceLabelsPerSheetWithVisualEdging;
                descList[3] = Resources.Labels;
                descList[5] = " ";
                // The label's width and height are converted on every read, so the title follows
                // the user's current units.
                descList[7] = _measurementConverter.ConvertBaseMeasureToString(LabelWidth);
                descList[9] = " ";
                descList[11] = Resources.x;
                descList[13] = " ";
                descList[15] = _measurementConverter.ConvertBaseMeasureToString(LabelHeight);

                // The result is the two resource strings joined with no space between them, then
                // the width, a space, the x resource, a space and the height.
                return string.Concat(descList);
            }
        }

        public string TrackingName
        {
            get
            {
                // Fixed text, so the tracking name stays the same whatever units or language the
                // title uses.
                return "LorlaLia.Labelling.EdgeLabel";
            }
        }

        public bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Not set here, so it stays 0 until a caller assigns it.
        /// </summary>
        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }

        #endregion

        #region Members

        /// <summary>
        /// The size of the label the report prints on, in millimetres; used only to build the name.
        /// </summary>
        private const double LabelWidth = 100;
        private const double LabelHeight = 50;

        private readonly IConvertMeasurementToText _measurementConverter;

        #endregion

    }
}
