/*
 * Asks for a job file to be opened after an unsaved-changes check, then asks for an optimisation
 * run that switches to the optimisation tab; both requests go out as Prism events.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;

using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Jobs
{
    public class OpenJobFileRequest : IOpenJobFileRequest
    {

        private readonly IEventAggregator _eventAggregator;
        private readonly IOptimizationRunner _optimizationRunner;

        public OpenJobFileRequest(IEventAggregator eventAggregator, IOptimizationRunner optimizationRunner)
        {
            _optimizationRunner = optimizationRunner;
            _eventAggregator = eventAggregator;
        }

        public void CheckSavedAndOpenLorlaLia3Job(string fileName)
        {
            var openFileRequestSettings = new OpenFileRequestSettings(fileName, true);

            // CheckSaved is always true here, and the run request is published straight after this
            // one in the same call.
            _eventAggregator.GetEvent<RequestOpenLorlaLia3JobFileEvent>().Publish(openFileRequestSettings);

            _optimizationRunner.RunOptimization(new OptimizerRunEventArgs { SwitchToOptimizationTab = true });
        }
    }
}
