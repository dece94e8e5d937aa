/*
 * Aggregator event type whose payload parameter is declared as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class LibraryItemsRestored : CompositePresentationEvent<object>
    {
    }
}
