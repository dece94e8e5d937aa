/*
 * Aggregator event type whose payload parameter is typed as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramZoomInEvent : CompositePresentationEvent<object>
    {
    }
}
