/*
 * Produces a results summary, either from a job's processed optimisation results or, through the
 * parameterless method, without any job input.
 */
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryFactory
    {

        /// <summary>
        /// Creates a summary from the final results of an optimization.
        /// </summary>
        /// <param name="processedJobResultsHolder">Holds the processed results of the last optimization</param>
        /// <returns>Summarized Results</returns>
        IResultsSummary GenerateSummarizedResults(IProcessedJobResultsHolder processedJobResultsHolder);

        /// <summary>
        /// Takes no processed results, unlike GenerateSummarizedResults, so no optimisation is
        /// needed to get a summary.
        /// </summary>
        IResultsSummary GenerateClearedSummarizedResults();
    }
}
