/*
 * Asks the layout diagram to mirror, through RequestOptimizationDiagramFlipEvent.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizationDiagramFlipRequest : IOptimizationDiagramFlipRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationDiagramFlipRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Flip()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramFlipEvent>().Publish(null);
        }
    }
}
