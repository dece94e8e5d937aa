/*
 * Aggregator event type carrying an object payload, looked up by class.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestShowBusyIndicatorEvent : CompositePresentationEvent<object>
    {
    }
}
