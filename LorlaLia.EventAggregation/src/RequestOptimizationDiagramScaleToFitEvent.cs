/*
 * Prism event with no members of its own, passing an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramScaleToFitEvent : CompositePresentationEvent<object>
    {
    }
}
