/*
 * Prism event that delivers an IOptimizerResultsForMaterial payload to its subscribers.
 */
using LorlaLia.Optimize.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.EventAggregation
{
    public class RenderedOptimizedMaterialSelectionChangedEvent : CompositePresentationEvent<IOptimizerResultsForMaterial>
    {
    }
}
