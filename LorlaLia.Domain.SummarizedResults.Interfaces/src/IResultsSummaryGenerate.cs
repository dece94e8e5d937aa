/*
 * Turns a job's processed optimisation results into the summary's line items.
 */
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryGenerate
    {
        IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder);
    }
}
