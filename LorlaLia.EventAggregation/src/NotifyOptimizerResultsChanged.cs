/*
 * Prism event that delivers an IProcessedJobResultsHolder payload to its subscribers.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyOptimizerResultsChanged : CompositePresentationEvent<IProcessedJobResultsHolder>
    {
    }
}
