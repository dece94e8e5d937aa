using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;
using System;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages;
using System.ComponentModel.Composition;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Reports.LabelEdgingReport
{
    /// <summary>
    /// Exported through MEF as an IReportType, so the host discovers this report by contract and
    /// creates it through the importing constructor.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LabelEdgingReport : IReportType
    {
        #region DI

        [ImportingConstructor]
        public LabelEdgingReport(IReportDetails reportDetails)
        {
            // The report takes its dependencies from reportDetails when constructed; the
            // measurement converter is also kept here for building the name.
            Report = new LabelEdging(
                reportDetails.ScrapPurge,
                reportDetails.ExcessPurge,
                reportDetails.Job,
                reportDetails.Id,
                reportDetails.PartPosition,
                reportDetails.Parts,
                reportDetails.Pieces,
                reportDetails.OptimizedAssemblies,
                reportDetails.HighQualityPreview,
                reportDetails.PageProgress,
                reportDetails.ProductionPageText,
                reportDetails.MeasurementConverter,
                reportDetails.ProductionOptimizerTextFactory,
                reportDetails.OptimizerDetail,
                reportDetails.LabelText,
                reportDetails.RenderSettings);

            Category = ReportCategory.EdgeLabel;
            _measurementConverter = reportDetails.MeasurementConverter;
        }

        #endregion

        #region IReportType implementation

        public string Name
        {
            get
            {
                // The template must split on '|' into at least 16 pieces, or the indexed writes
                // below throw IndexOutOfRangeException. Only odd slots are replaced; even slots
                // keep the template's own text between them.
                var descList = Common.Resources.Strings.LabelEdging_ReportType_Description_template.Split(new char[] { '|' });

                descList[1] = Common.Resources.Strings.LabelEdging_Report_Name;
                descList[3] = Common.Resources.Strings.LabelEdging_ReportType_Description_Isle;
                descList[5] = " ";
                // The thickness and strip width are converted on every read, so the title follows
                // the user's current units.
                descList[7] = _measurementConverter.Convert(_measurementConverter.MaterialThickness);
                descList[9] = " ";
                descList[11] = Common.Resources.Strings.LabelEdging_ReportType_Description_Strip;
                descList[13] = " ";
                descList[15] = _measurementConverter.Convert(_measurementConverter.StripWidth);

                return string.Concat(descList);
            }
        }

        public string TrackingName
        {
            get
            {
                // Fixed identifier, independent of language, unlike Name.
                return "LorlaLia.Labelling.EdgeLabel";
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Always offered, with no check on job or settings.
                return true;
            }
        }

        public int Copies { get; set; }
        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }

        #endregion

        #region Members

        private readonly IConvertMeasurementToText _measurementConverter;

        #endregion

    }
}
