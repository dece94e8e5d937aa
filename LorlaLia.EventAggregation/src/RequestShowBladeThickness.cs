/*
 * Prism event class used as a lookup key, with an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestShowBladeThickness : CompositePresentationEvent<object>
    {
    }
}
