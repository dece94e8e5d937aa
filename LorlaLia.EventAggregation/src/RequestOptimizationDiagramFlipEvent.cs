/*
 * Prism event subclass with an object payload and no added behaviour.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationDiagramFlipEvent : CompositePresentationEvent<object>
    {
    }
}
