using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Reports.JobSummaryReport
{
    public interface IJobSummaryReportDataGenerator
    {
        JobSummaryHeaderData GetJobSummaryHeaderData(IJob job, IProcessedJobResultsHolder processedJobResultsHolder);

        Dictionary<string, Dictionary<string, List<string>>> GetPlugInDataTypes();
    }
}
