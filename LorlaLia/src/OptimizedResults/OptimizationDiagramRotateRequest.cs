/*
 * Asks the layout diagram to turn to the other orientation, through RequestOptimizationDiagramRotateEvent.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizationDiagramRotateRequest : IOptimizationDiagramRotateRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationDiagramRotateRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Rotate()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramRotateEvent>().Publish(null);
        }
    }
}
