/*
 * Empty Prism event class with an object payload, keyed by type.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestPromptAddEvent : CompositePresentationEvent<object>
    {
    }
}
