/*
 * Builds per-material edging length totals from the processed results of an optimised job.
 */
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryEdgingTotalLengths
    {
        IEdgingLengthSummaries GetEdgingTotalLengths(IProcessedJobResultsHolder processedJobResultsHolder);
    }
}
