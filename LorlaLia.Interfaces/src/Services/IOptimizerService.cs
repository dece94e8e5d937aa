/*
 * Optimizes pieces and returns the holder of processed job results.
 */
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Interfaces.Services
{
    public interface IOptimizerService
    {
        IProcessedJobResultsHolder PiecesOptimize();
    }
}
