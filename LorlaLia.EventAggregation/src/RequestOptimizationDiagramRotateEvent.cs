/*
 * Aggregator event subclass that adds no members and carries an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramRotateEvent : CompositePresentationEvent<object>
    {
    }
}
