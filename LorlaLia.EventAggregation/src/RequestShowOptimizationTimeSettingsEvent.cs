/*
 * Prism event type whose payload is declared simply as object.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RequestShowOptimizationTimeSettingsEvent : CompositePresentationEvent<object>
    {
    }
}
