/*
 * Broadcasts a change in the selected material among the optimisation results by publishing the
 * given IOptimizerResultsForMaterial through RenderedOptimizedMaterialSelectionChangedEvent on the
 * shared Prism event aggregator; nothing is stored or checked here.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Interfaces.Jobs;

using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class OptimizationMaterialChangedNotification : IOptimizationMaterialChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationMaterialChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;        
        }


        public void NotifyMaterialChanged(IOptimizerResultsForMaterial optimizerResultsForMaterial)
        {
            _eventAggregator.GetEvent<RenderedOptimizedMaterialSelectionChangedEvent>().Publish(optimizerResultsForMaterial);
        }
    }
}
