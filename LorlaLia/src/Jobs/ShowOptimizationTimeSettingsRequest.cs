/*
 * Asks for the optimisation time settings to be shown by publishing
 * RequestShowOptimizationTimeSettingsEvent with a null payload on the shared Prism event
 * aggregator; no window is opened here, only the request is sent.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class ShowOptimizationTimeSettingsRequest : IShowOptimizationTimeSettingsRequest
    {
        private readonly IEventAggregator _eventAggregator;

        public ShowOptimizationTimeSettingsRequest(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
        public void ShowOptimizationTimeSettings()
        {
            _eventAggregator.GetEvent<RequestShowOptimizationTimeSettingsEvent>().Publish(null);  
        }
    }
}
