/*
 * Prism event identified purely by its class, with an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationOverlayUpdateEvent : CompositePresentationEvent<object>
    {
    }
}
