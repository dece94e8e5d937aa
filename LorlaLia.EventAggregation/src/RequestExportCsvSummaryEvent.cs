/*
 * Aggregator event with no typed payload; publishers pass an object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestExportCsvSummaryEvent : CompositePresentationEvent<object>
    {
    }
}
