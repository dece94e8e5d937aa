/*
 * Prism event with an object payload and no behaviour of its own.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestHideBusyIndicatorEvent : CompositePresentationEvent<object>
    {
    }
}
