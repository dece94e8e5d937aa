/*
 * Aggregator event keyed by this class, with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramZoomOutEvent : CompositePresentationEvent<object>
    {
    }
}
