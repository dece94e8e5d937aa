/*
 * Prism event keyed by type, whose payload is an untyped object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestChangeToOptimizationResultsTabEvent : CompositePresentationEvent<object>
    {
    }
}
