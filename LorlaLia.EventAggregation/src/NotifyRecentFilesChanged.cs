/*
 * Prism event, fetched by type from the aggregator, whose payload is object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyRecentFilesChanged : CompositePresentationEvent<object>
    {
    }
}
