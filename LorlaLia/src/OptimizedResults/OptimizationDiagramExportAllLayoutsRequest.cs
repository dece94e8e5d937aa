/*
 * Asks the results navigation to open the layout export window for the selected and all layouts, through RequestOptimizationDiagramExportLayoutsEvent.
 */
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizationDiagramExportAllLayoutsRequest : IOptimizationDiagramExportAllLayoutsRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationDiagramExportAllLayoutsRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Export()
        {
            _eventAggregator.GetEvent<RequestOptimizationDiagramExportLayoutsEvent>().Publish(null);
        }
    }
}
