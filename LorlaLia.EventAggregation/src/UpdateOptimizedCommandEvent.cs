/*
 * Prism event with an object payload, published and subscribed through the aggregator.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class UpdateOptimizedCommandEvent : CompositePresentationEvent<object>
    {
    }
}
