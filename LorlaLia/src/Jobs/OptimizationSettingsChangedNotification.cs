/*
 * Announces that optimisation settings changed by publishing NotifyOptimizationSettingsChanged
 * with a null payload, so subscribers must read the new settings from elsewhere; the class holds
 * only the Prism event aggregator.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Interfaces;


namespace LorlaLia.Jobs
{
    public class OptimizationSettingsChangedNotification : IOptimizationSettingsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationSettingsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Notify()
        {
            _eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Publish(null);
        }

       
        
    }
}
