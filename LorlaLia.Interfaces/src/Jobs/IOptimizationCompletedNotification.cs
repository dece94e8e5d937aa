/*
 * Announces a finished optimization, passing the holder of processed job results and the event
 * arguments of the run.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationCompletedNotification
    {
        void NotifyCompleted(IProcessedJobResultsHolder processedJobResultsHolder,
            OptimizerRunEventArgs arguments);
    }
}
