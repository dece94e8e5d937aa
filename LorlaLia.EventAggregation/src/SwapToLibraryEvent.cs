/*
 * Prism event class used as a key, whose payload is untyped object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class SwapToLibraryEvent : CompositePresentationEvent<object>
    {
    }
}
