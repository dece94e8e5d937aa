using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Reports.JobSummaryReport
{
    public partial class JobSummaryReportDataGenerator
    {
        /// <summary>
        /// Per sheet material of the optimised job: the sheets it takes and the area of them the
        /// pieces use.
        /// </summary>
        private Dictionary<string, List<string>> GetPlugInOptimizerModelReportsSelectable()
        {
            var sheets = new Dictionary<string, List<string>>();
            foreach (var results in jobResultsHolder.OptimizationsPerMaterial)
            {
                var material = jobResultsHolder.UsedMaterials.UsedSheetMaterials.First(sheet => sheet.UID == results.MaterialUid);
                sheets[material.Name] = new List<string>
                {
                    results.UsageStatistics.SheetsTotal.ToString(),
                    convertMeasurementToText.ConvertBaseAreaToString(results.UsageStatistics.SheetAreaUsed)
                };
            }

            return sheets;
        }

        /// <summary>
        /// Per edging material, from the edging items and the edged sides of the placed panels: its
        /// total length and the number of pieces.
        /// </summary>
        private Dictionary<string, List<string>> GetPlugInOptimizerModelReportsSelectedEdging()
        {
            var edgings = new Dictionary<string, List<string>>();
            foreach (var edging in resIResultsSummaryEdgingTotalLengths.GetEdgingTotalLengths(jobResultsHolder).Edgings)
            {
                var material = jobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(used => used.UID == edging.MaterialUid);
                edgings[material == null ? edging.MaterialUid : material.Name] = new List<string>
                {
                    convertMeasurementToText.ConvertBaseMeasureToString(edging.Length),
                    edging.Quantity.ToString()
                };
            }

            return edgings;
        }
    }
}
