/*
 * Empty Prism event subclass, told apart only by its type, with an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestUpdateOptimizedOverlayEvent : CompositePresentationEvent<object>
    {
    }
}
