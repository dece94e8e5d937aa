/*
 * Prism event with an object payload, looked up through the aggregator.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class LibraryFocusLostEvent : CompositePresentationEvent<object>
    {
    }
}
