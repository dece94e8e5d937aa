/*
 * Prism event type with an object payload, resolved through the aggregator.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestChangeToSummarizeResultsTabEvent : CompositePresentationEvent<object>
    {
    }
}
