/*
 * Prism event keyed by this type, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class CustomersEvent : CompositePresentationEvent<object>
    {
    }
}
