/*
 * Builds the text of a job summary report header and the table of plug-in report types.
 * GetJobSummaryHeaderData turns client and job details plus processed usage statistics into
 * "label, tab, value" strings. It hands those strings, with an alert line built from the job
 * notes, to JobSummaryHeaderDataHelper for final formatting. GetPlugInDataTypes puts two report
 * lists into one dictionary under fixed origin keys.
 */
#region

using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

#endregion

namespace LorlaLia.Reports.JobSummaryReport
{
    public partial class JobSummaryReportDataGenerator : IJobSummaryReportDataGenerator
    {
        private readonly IResultsSummaryEdgingTotalLengths resIResultsSummaryEdgingTotalLengths;
        private readonly IProcessedJobResultsHolder jobResultsHolder;
        private readonly IConvertMeasurementToText convertMeasurementToText;


        /// <summary>
        /// Only stores the three dependencies. GetJobSummaryHeaderData reads its results holder
        /// from its own argument, and uses only convertMeasurementToText among these fields.
        /// </summary>
        public JobSummaryReportDataGenerator(IResultsSummaryEdgingTotalLengths resIResultsSummaryEdgingTotalLengths, IProcessedJobResultsHolder jobResultsHolder, IConvertMeasurementToText convertMeasurementToText)
        {

            this.resIResultsSummaryEdgingTotalLengths = resIResultsSummaryEdgingTotalLengths;
            this.jobResultsHolder = jobResultsHolder;
            this.convertMeasurementToText = convertMeasurementToText;
        }

        public JobSummaryHeaderData GetJobSummaryHeaderData(LorlaLia.Domain.Job.Interfaces.IJob job, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            const string totalMaterialLengthFormat = "{0}";

            var usageStatistics = processedJobResultsHolder.UsageStatistics;
            // Falls back to zero so the cut length line always shows a formatted measurement, unlike
            // the other statistics lines, which go blank when statistics are absent.
            var totalEdgingLength = usageStatistics == null ? 0 : usageStatistics.CutLength;
            // When Client or Details is null, each such line keeps its label and tab and gets an
            // empty value.
            var clientNameWithHeader = Resources.ClientName + Constants.TabDelimiter + (job.Client == null ? string.Empty : job.Client.Name);
            // A null int? concatenates as an empty string, so without usage statistics this line
            // reads as the label and tab alone.
            var totalMaterialUsed = Resources.TotalSheets + Constants.TabDelimiter + (processedJobResultsHolder.UsageStatistics == null ? (int?)null : processedJobResultsHolder.UsageStatistics.SheetsTotal);
            var quotedCuttingTimeWithHeader = Resources.QuoteNumber + Constants.TabDelimiter + (job.Details == null ? string.Empty : job.Details.QuoteNumber);
            var processedWithHeader = Resources.TotalPlacedPieces + Constants.TabDelimiter + (processedJobResultsHolder.UsageStatistics == null ? (int?)null : processedJobResultsHolder.UsageStatistics.NumberOfPlacedPieces);
            // ToLongDateString follows the current culture, so the wording of this date changes
            // with the machine's regional settings.
            var jobDateWithHeader = Resources.DateRequired + Constants.TabDelimiter + (job.Details == null ? string.Empty : job.Details.DateRequired.ToLongDateString());
            // Multiplies sheet area by a factor read from Core.Constants. It stays null when
            // statistics are missing, so the line below then shows an empty value.
            var totalMaterialLength = processedJobResultsHolder.UsageStatistics == null ? (double?)null : processedJobResultsHolder.UsageStatistics.SheetAreaUsed * Core.Constants.GetInt(168);
            // string.Format writes a null argument as an empty string, and a double in its default
            // form with no rounding.
            var totalMaterialLengthMessage = Resources.TotalSQM + Constants.TabDelimiter + string.Format(totalMaterialLengthFormat, totalMaterialLength);
            var jobBillToAddressWithHeader = Resources.Address + Constants.TabDelimiter + (job.Client == null ? string.Empty : job.Client.Address);
            var totalOptimizedLength = Resources.JobCutLength + Constants.TabDelimiter + convertMeasurementToText.ConvertBaseMeasureToString(totalEdgingLength);
            var jobShippingAddressWithHeader = Resources.Phone + Constants.TabDelimiter + (job.Client == null ? string.Empty : job.Client.Phone);
            // Count() enumerates the unique sheets sequence each time this header is built.
            var uniqueSheetsUsedMessage = Resources.UniqueLayouts + Constants.TabDelimiter + (processedJobResultsHolder.UniqueOptimizedSheets == null ? (int?)null : processedJobResultsHolder.UniqueOptimizedSheets.Count());
            var clientContactWithHeader = Resources.ClientCellphone + Constants.TabDelimiter + (job.Client == null ? string.Empty : job.Client.Cell);
            var usedMaterialsWithHeader = Resources.Materials + Constants.TabDelimiter + (processedJobResultsHolder.UsedMaterials == null ? (int?)null : processedJobResultsHolder.UsedMaterials.Count);
            var jobAlertMessage = GetJobAlertMessage(job);
            
            // The argument order here decides where each line lands in the formatted output.
            var returnValue = JobSummaryHeaderDataHelper.FormatReportOutputStringFromElements(clientNameWithHeader, totalMaterialUsed, quotedCuttingTimeWithHeader, processedWithHeader, jobDateWithHeader, totalMaterialLengthMessage, jobBillToAddressWithHeader, totalOptimizedLength, jobShippingAddressWithHeader,
                uniqueSheetsUsedMessage, clientContactWithHeader, usedMaterialsWithHeader, jobAlertMessage);
            return returnValue;
        }

        /// <summary>
        /// Always returns text that starts with a newline. Empty or null notes give just the
        /// newline. Notes "Rush" give newline + "Job alert: Rush".
        /// </summary>
        private static string GetJobAlertMessage(LorlaLia.Domain.Job.Interfaces.IJob job)
        {
            const string jobAlertPrefix = "Job alert: ";
            var jobAlertMessage = "";
            // The null-coalescing step lets IsNullOrEmpty treat a missing Details and missing
            // notes alike.
            var jobWarningResults = job.Details?.Notes ?? "";
            if (!string.IsNullOrEmpty(jobWarningResults))
            {
                jobAlertMessage = jobAlertPrefix + job.Details?.Notes;
            }
            var jobTotalMessage = Constants.Punctuation.NewLine + jobAlertMessage;
            return jobTotalMessage;
        }

        /// <summary>
        /// Two-level map: origin key, then a name to a list of strings as the two helpers return
        /// them.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<string>>> GetPlugInDataTypes()
        {
            var dataTypes = new Dictionary<string, Dictionary<string, List<string>>>();

            var plugInOptimizerModelReportsSelectable = GetPlugInOptimizerModelReportsSelectable();
            var plugInOptimizerModelReportsSelectedEdging = GetPlugInOptimizerModelReportsSelectedEdging();

            // The key ending in Available takes the selectable list, and the key ending in
            // Selectable takes the selected-edging list. Dictionary.Add throws if both constants
            // are equal.
            dataTypes.Add(Constants.PlugInModelOrigins.PlugInReportsAvailable, plugInOptimizerModelReportsSelectable);
            dataTypes.Add(Constants.PlugInModelOrigins.PlugInReportsSelectable, plugInOptimizerModelReportsSelectedEdging);

            return dataTypes;
        }
    }
}
