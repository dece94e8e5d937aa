/*
 * Aggregator event with no typed payload; anything passes as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramExportLayoutsEvent : CompositePresentationEvent<object>
    {
    }
}
