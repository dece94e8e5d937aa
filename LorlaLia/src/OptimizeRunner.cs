using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Services;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia
{
    /// <summary>
    /// Runs the optimizer on the current job whenever a run is asked for, and tells the program about
    /// the results. A run the user cancels (missing materials not replaced) brings no results.
    /// </summary>
    public class OptimizeRunner : IOptimizeRunner
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IOptimizerService _optimizerService;
        private readonly IOptimizationCompletedNotification _optimizationCompletedNotification;

        public OptimizeRunner(IEventAggregator eventAggregator, IOptimizerService optimizerService,
            IOptimizationCompletedNotification optimizationCompletedNotification)
        {
            _eventAggregator = eventAggregator;
            _optimizerService = optimizerService;
            _optimizationCompletedNotification = optimizationCompletedNotification;
        }

        public void StartListeningForEventRequest()
        {
            _eventAggregator.GetEvent<RequestRunOptimizationOnJobEvent>().Subscribe(Run);
        }

        private void Run(OptimizerRunEventArgs arguments)
        {
            var results = _optimizerService.PiecesOptimize();
            if (results != null)
                _optimizationCompletedNotification.NotifyCompleted(results, arguments);
        }
    }
}
