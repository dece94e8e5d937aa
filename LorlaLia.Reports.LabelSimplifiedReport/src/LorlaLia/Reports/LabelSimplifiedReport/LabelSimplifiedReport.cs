/*
 * Registers a report type for MEF composition and builds its LabelSimplified report from the
 * collaborators held by the imported IReportDetails. Most of the report type's constants come from
 * EmbeddedDataReader and EmbeddedStringReader at fixed offsets rather than from literals. The
 * category is read once, in the constructor. Name is rebuilt on every read, so it follows the
 * current resource culture and the measurement converter kept by the constructor.
 */
#pragma warning disable
namespace LorlaLia.Reports.LabelSimplifiedReport
{
    using System.ComponentModel.Composition;
    using Embedded;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Report.Interfaces;

    [Export(typeof(IReportType))]
    public class LabelSimplifiedReport : IReportType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LabelSimplifiedReport"/> class.
        /// </summary>
        /// <param name="reportDetails">The report details.</param>
        [ImportingConstructor]
        public LabelSimplifiedReport(IReportDetails reportDetails)
        {
            // The arguments are positional, so their order must match the LabelSimplified
            // constructor's parameter list.
            this.Report = new LabelSimplified(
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
                reportDetails.SettingsCompany,
                reportDetails.LorlaLiaEnvironment,
                reportDetails.NoDataTableBuilder,
                reportDetails.ThreeOfNineFontFactory,
                reportDetails.PdfCellFactory);
            // The stored Int32 is cast straight to ReportCategory, and nothing checks that it is a
            // defined member.
            this.Category = (ReportCategory)EmbeddedDataReader.ReadInt32(696);
            this.measurementConverter = reportDetails.ConvertMeasurementToText;
        }


        /// <summary>
        ///     Gets the name of the report type.
        /// </summary>
        public string Name
        {
            get
            {
                // The array size and every slot index are Int32 values read 4 bytes apart. The
                // jump from 660 to 668 comes from the 8-byte double read at 660.
                string[] parts = new string[EmbeddedDataReader.ReadInt32(628)];
                parts[EmbeddedDataReader.ReadInt32(632)] = LorlaLia.Languages.Properties.Resources.PieceLabelsPerSheet;
                parts[EmbeddedDataReader.ReadInt32(636)] = EmbeddedStringReader.ReadInternedString(7);
                parts[EmbeddedDataReader.ReadInt32(640)] = LorlaLia.Languages.Properties.Resources.Labels;
                parts[EmbeddedDataReader.ReadInt32(644)] = EmbeddedStringReader.ReadInternedString(12);
                parts[EmbeddedDataReader.ReadInt32(648)] = LorlaLia.Languages.Properties.Resources.Layout;
                parts[EmbeddedDataReader.ReadInt32(652)] = EmbeddedStringReader.ReadInternedString(1);
                // The double read at offset 660 is turned into text through the measurement
                // converter, so its wording depends on that converter's units.
                parts[EmbeddedDataReader.ReadInt32(656)] = this.measurementConverter.ConvertBaseMeasureToString(EmbeddedDataReader.ReadDouble(660));
                parts[EmbeddedDataReader.ReadInt32(668)] = EmbeddedStringReader.ReadInternedString(1);
                parts[EmbeddedDataReader.ReadInt32(672)] = LorlaLia.Languages.Properties.Resources.x;
                parts[EmbeddedDataReader.ReadInt32(676)] = EmbeddedStringReader.ReadInternedString(1);
                parts[EmbeddedDataReader.ReadInt32(680)] = this.measurementConverter.ConvertBaseMeasureToString(EmbeddedDataReader.ReadDouble(684));
                // string.Concat treats null elements as empty, so any slot that no assignment
                // filled adds nothing.
                return string.Concat(parts);
            }
        }


        /// <summary>
        /// Unlike Name, this uses no resource or converter, so it stays the same whatever the
        /// culture or measurement settings.
        /// </summary>
        public string TrackingName { get { return EmbeddedStringReader.ReadInternedString(15); } }

        /// <summary>
        /// Gets a value indicating whether the report is available for the optimize step
        /// </summary>
        public bool IsAvailable
        {
            // No condition is checked, so the report is offered in every case.
            get { return true; }
        }

        #region Public properties

        /// <summary>
        /// Gets the number of report copies.
        /// </summary>
        public int Copies { get; set; }



        /// <summary>
        /// Assigned only in the constructor and used by Name for the two measurement parts.
        /// </summary>
        private IConvertMeasurementToText measurementConverter;
        /// <summary>
        /// Gets the category for the report.
        /// </summary>
        public ReportCategory Category { get; private set; }

        /// <summary>
        /// Gets the report to be generated.
        /// </summary>
        public IReport Report { get; private set; }

        #endregion
    }
}
#pragma warning restore
