/*
 * Implementations write a sequence of results summary items to the given path and return nothing.
 */
using System.Collections.Generic;

using LorlaLia.Domain.SummarizedResults.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IOptimizeResultsSummartItemWriter
    {
        void WriteResults(
            string path,
            IEnumerable<IResultsSummaryItem> results);
    }
}
