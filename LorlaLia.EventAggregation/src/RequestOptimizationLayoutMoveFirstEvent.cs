/*
 * Prism event with an object payload, looked up by its class type.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestOptimizationLayoutMoveFirstEvent : CompositePresentationEvent<object>
    {
    }
}
