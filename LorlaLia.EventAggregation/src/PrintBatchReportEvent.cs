/*
 * Prism event, fetched by its type from the aggregator, carrying an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class PrintBatchReportEvent : CompositePresentationEvent<object>
    {
    }
}
