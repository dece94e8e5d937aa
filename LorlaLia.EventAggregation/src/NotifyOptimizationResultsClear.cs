/*
 * Prism event identified purely by its class, carrying an object payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class NotifyOptimizationResultsClear : CompositePresentationEvent<object>
    {
    }
}
