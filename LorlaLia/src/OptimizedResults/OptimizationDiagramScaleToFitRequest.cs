/*
 * Asks the layout diagram to scale to fit its area, through RequestOptimizationDiagramScaleToFitEvent.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizationDiagramScaleToFitRequest : IOptimizationDiagramScaleToFitRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationDiagramScaleToFitRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ScaleToFitRequest()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramScaleToFitEvent>().Publish(null);
        }
    }
}
