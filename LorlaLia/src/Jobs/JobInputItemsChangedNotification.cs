/*
 * Signals an input-item change by publishing two events with null payloads:
 * NotifyJobFileSaveStateChanged first, then NotifyJobInputItemsChanged. Save-state subscribers are
 * published to before input-item subscribers.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class JobInputItemsChangedNotification: IJobInputItemsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public JobInputItemsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void NotifyChanged()
        {
            _eventAggregator.GetEvent<NotifyJobFileSaveStateChanged>().Publish(null);
            _eventAggregator.GetEvent<NotifyJobInputItemsChanged>().Publish(null);
        }
    }
}
