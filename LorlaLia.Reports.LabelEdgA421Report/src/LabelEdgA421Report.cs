/*
 * Exposes one label report to MEF as an IReportType: the constructor builds a LabelEdgA421 report
 * from the injected IReportDetails and files it under the Label category. Name is rebuilt on every
 * read from resource text plus two sizes converted by the same measurement converter that the
 * report receives.
 */
using System;

using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using System.ComponentModel.Composition;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Reports.LabelEdgA421Report
{
    /// <summary>
    /// The Export attribute lets MEF discover this class as an IReportType part.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LabelEdgA421Report : IReportType
    {
        private IConvertMeasurementToText convertToText;

        /// <summary>
        /// During composition, MEF supplies IReportDetails through this constructor.
        /// </summary>
        [ImportingConstructor]
        public LabelEdgA421Report(IReportDetails reportDetails)
        {
            Report = new LabelEdgA421(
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
                reportDetails.NoDataTableBuilder,
                reportDetails.PdfCellFactory);

            Category = ReportCategory.Label;

            // The converter is kept so that Name can format its sizes each time it is read.
            convertToText = reportDetails.ConvertMeasurementToText;
        }

        public string Name
        {
            get
            {
                // The array is sized for thirteen pieces; the pieces left empty count as empty
                // text in String.Concat.
                var strings = new string[13];
                strings[0] = Resources.PieceLabelsPerSheetWithVisualEdging;
                strings[7] = " ";
                strings[8] = convertToText.ConvertBaseMeasureToString(63.5);
                strings[9] = " ";
                strings[10] = Resources.x;
                strings[11] = " ";
                strings[12] = convertToText.ConvertBaseMeasureToString(38.1);
                // The result reads as the label text, a space, the converted 63.5, a space, the x
                // resource, a space, and then the converted 38.1.
                return
                    String.Concat(
                        strings);
            }
        }

        public string TrackingName
        {
            // This value stays fixed, unlike Name, which comes from resources and converter
            // output.
            get { return "LabelEdgA421Report"; }
        }

        public bool IsAvailable
        {
            get
            {
                // The value is hard-coded, so the report is never reported as unavailable.
                return true;
            }
        }

        public int Copies { get; set; }
 
        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
