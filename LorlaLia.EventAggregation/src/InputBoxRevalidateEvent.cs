/*
 * Aggregator event keyed by type, with a payload declared as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class InputBoxRevalidateEvent : CompositePresentationEvent<object>
    {
    }
}
