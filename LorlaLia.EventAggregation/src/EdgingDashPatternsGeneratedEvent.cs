/*
 * Prism event that delivers an IEdgingDashPatterns instance to its subscribers.
 */
using LorlaLia.OptimizationRender.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class EdgingDashPatternsGeneratedEvent : CompositePresentationEvent<IEdgingDashPatterns>
    {
    }
}
