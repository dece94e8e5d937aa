/*
 * Turns zoom commands for the optimisation diagram into Prism events: ZoomIn and ZoomOut each
 * publish their own request event with a null payload. No zoom level is kept here, so the step
 * size is left to the subscribers.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class OptimizationDiagramZoomRequest : IOptimizationDiagramZoomRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationDiagramZoomRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void ZoomIn()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramZoomInEvent>().Publish(null);
        }
        
        public void ZoomOut()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramZoomOutEvent>().Publish(null);
        }
    }
}
