/*
 * Prism event that hands an IUniqueOptimizedSheet payload from the publisher to its subscribers.
 */
using LorlaLia.Optimize.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyOptimizationSelectedLayoutChanged : CompositePresentationEvent<IUniqueOptimizedSheet>
    {
    }
}
