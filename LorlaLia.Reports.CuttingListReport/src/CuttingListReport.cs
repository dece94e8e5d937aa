/*
 * Registers a cutting-list report with MEF as an IReportType and builds its report object once, in
 * the importing constructor, from the shared report details plus a CuttingListReportDataGenerator.
 * Callers then read the localized name, the fixed tracking name and availability, and set the copy
 * count. MainTableRow holds one panel's row data: sizes as raw numbers and as already converted
 * text, the material ids for its four edges, notes, quantity and an edging description.
 */
using System.ComponentModel.Composition;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.CuttingListReport
{
    /// <summary>
    /// The Export attribute lets MEF supply this class wherever IReportType instances are imported,
    /// so it is offered alongside the other report types.
    /// </summary>
    [Export(typeof(IReportType))]
    public class CuttingListReport : IReportType
    {
        #region Fields (3)

        /// <summary>
        /// Holds the value set through Copies; it is zero until set, and no range check is made.
        /// </summary>
        private int _copies;

        /// <summary>
        /// Backs Category, whose setter is private, so outside code can only read it.
        /// </summary>
        private ReportCategory _reportCategory;

        private IReport _report;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// MEF calls this constructor and resolves IReportDetails from its container; because the
        /// report is built only here, every later read of Report returns this same instance.
        /// </summary>
        [ImportingConstructor]
        public CuttingListReport(IReportDetails reportDetails)
        {
            // The measurement converter goes to both the report and its data generator, so the
            // two write sizes in the same units.
            Report = new CuttingList(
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
                reportDetails.ConvertMeasurementToText,
                reportDetails.SettingsLocalization,
                reportDetails.PdfCellExtensions,
                new CuttingListReportDataGenerator(reportDetails.ConvertMeasurementToText));
        }

        #endregion Constructors

        #region Properties (6)

        public string Name
        {
            // Taken from the localized resources, so the shown name follows the current language,
            // unlike TrackingName.
            get { return Resources.CuttingList; }
        }

        public string TrackingName
        {
            // Fixed and not localized, so it stays the same whatever language the name is shown
            // in.
            get { return "Cutting_List"; }
        }

        public bool IsAvailable
        {
            // No condition is checked, so the report is offered for every job.
            get { return true; }
        }

        public int Copies
        {
            get { return _copies; }
            set { _copies = value; }
        }

        public ReportCategory Category
        {
            get { return _reportCategory; }
            private set { _reportCategory = value; }
        }

        public IReport Report
        {
            get { return _report; }
            private set { _report = value; }
        }

        #endregion Properties
    }

    public class MainTableRow
    {
        #region Constructors (1)

        /// <summary>
        /// Copies each argument into the matching property without validation; nulls, empty strings
        /// and zero or negative sizes are stored exactly as given.
        /// </summary>
        public MainTableRow(string panelName,
            double baseLength,
            double baseWidth,
            double panelLengthBeforeEdging,
            double panelWidthBeforeEdging,
            string edgingLength1MaterialUid,
            string edgingLength2MaterialUid,
            string edgingWidth1MaterialUid,
            string edgingWidth2MaterialUid,
            string panelNotes,
            int panelQuantity,
            string edgingDescription,
            string convertedLength,
            string convertedWidth,
            string convertedLengthBeforeEdging,
            string convertedWidthBeforeEdging)
        {
            PanelName = panelName;
            BaseLength = baseLength;
            BaseWidth = baseWidth;
            PanelLengthBeforeEdging = panelLengthBeforeEdging;
            PanelWidthBeforeEdging = panelWidthBeforeEdging;
            EdgingLength1MaterialUid = edgingLength1MaterialUid;
            EdgingLength2MaterialUid = edgingLength2MaterialUid;
            EdgingWidth1MaterialUid = edgingWidth1MaterialUid;
            EdgingWidth2MaterialUid = edgingWidth2MaterialUid;
            PanelNotes = panelNotes;
            PanelQuantity = panelQuantity;
            EdgingDescription = edgingDescription;
            ConvertedLength = convertedLength;
            ConvertedWidth = convertedWidth;
            ConvertedLengthBeforeEdging = convertedLengthBeforeEdging;
            ConvertedWidthBeforeEdging = convertedWidthBeforeEdging;
        }

        #endregion Constructors

        #region Properties (16)

        /// <summary>
        /// All setters are private and only the constructor assigns them, so a row never changes
        /// after it is built.
        /// </summary>
        public string PanelName { get; private set; }

        public double BaseLength { get; private set; }

        public double BaseWidth { get; private set; }

        /// <summary>
        /// The converted strings are not derived here from these doubles; the caller supplies both
        /// forms, and this class does not keep them in step.
        /// </summary>
        public double PanelLengthBeforeEdging { get; private set; }

        public double PanelWidthBeforeEdging { get; private set; }

        /// <summary>
        /// There is one material id per edge, two for the length edges and two for the width edges.
        /// </summary>
        public string EdgingLength1MaterialUid { get; private set; }

        public string EdgingLength2MaterialUid { get; private set; }

        public string EdgingWidth1MaterialUid { get; private set; }

        public string EdgingWidth2MaterialUid { get; private set; }

        public string PanelNotes { get; private set; }

        /// <summary>
        /// Stored as given; this class does not reject a zero or negative count.
        /// </summary>
        public int PanelQuantity { get; private set; }

        public string EdgingDescription { get; private set; }

        public string ConvertedLength { get; private set; }

        public string ConvertedWidth { get; private set; }

        public string ConvertedLengthBeforeEdging { get; private set; }

        public string ConvertedWidthBeforeEdging { get; private set; }

        #endregion Properties
    }
}
