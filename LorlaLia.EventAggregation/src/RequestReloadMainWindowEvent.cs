/*
 * Prism event distinguished only by its class, with an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestReloadMainWindowEvent : CompositePresentationEvent<object>
    {
    }
}
