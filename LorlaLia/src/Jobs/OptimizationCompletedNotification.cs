/*
 * Handles a finished optimisation by publishing events on the Prism event aggregator in this
 * order: the new results, a move to the first layout, the choice of results tab, and last a
 * scale-to-fit request for the diagram.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;

using Microsoft.Practices.Prism.Events;

using System.Linq;

namespace LorlaLia.Jobs
{
    public class OptimizationCompletedNotification : IOptimizationCompletedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationCompletedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;        
        }


        public void NotifyCompleted(IProcessedJobResultsHolder processedJobResultsHolder, LorlaLia.Infrastructure.Interfaces.OptimizerRunEventArgs arguments)
        {
            _eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Publish(processedJobResultsHolder);
            _eventAggregator.GetEvent<RequestOptimizationLayoutMoveFirstEvent>().Publish(null);
            // The tab is chosen before scale-to-fit is requested, so scaling is asked for after
            // any view switch.
            ZoomOutOnOptimizationLayoutIfContentFits(processedJobResultsHolder, arguments);
            _eventAggregator.GetEvent<RequestOptimizationDiagramScaleToFitEvent>().Publish(null);
        }

        private void ZoomOutOnOptimizationLayoutIfContentFits(IProcessedJobResultsHolder processedJobResultsHolder,
                                                              LorlaLia.Infrastructure.Interfaces.OptimizerRunEventArgs arguments)
        {
            // Switches to the optimisation results tab only when at least one unique optimised
            // sheet exists and the run asked for the switch. No sheets with
            // SwitchToOptimizationTab true still goes to the summary tab, as does any run with the
            // flag false.
            if (processedJobResultsHolder.UniqueOptimizedSheets.Any() && arguments.SwitchToOptimizationTab )
            {
                _eventAggregator.GetEvent<RequestChangeToOptimizationResultsTabEvent>().Publish(null);
            }
            else
                _eventAggregator.GetEvent<RequestChangeToSummarizeResultsTabEvent>().Publish(null);
        }
    }
}
