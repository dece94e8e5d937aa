/*
 * Prism event distinguished by its type alone, carrying an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class PrintBatchLabelEvent : CompositePresentationEvent<object>
    {
    }
}
