/*
 * Broadcasts a change of measurement settings by publishing the given IApplicationMeasurement as
 * the payload of NotifyMeasurementChanged on the shared Prism event aggregator. It holds no state
 * beyond the aggregator.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Measurements.Interfaces;


namespace LorlaLia.Jobs
{
    public class MeasurementSettingsChangedNotification : IMeasurementSettingsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public MeasurementSettingsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Notify(IApplicationMeasurement applicationMeasurement)
        {
            _eventAggregator.GetEvent<NotifyMeasurementChanged>().Publish(applicationMeasurement);
        }

        
    }
}
