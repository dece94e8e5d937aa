/*
 * Prism event that hands an OptimizerRunEventArgs payload from the publisher to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.EventAggregation
{
    public class RequestRunOptimizationOnJobEvent : CompositePresentationEvent<OptimizerRunEventArgs>
    {
    }
}
