/*
 * Publishes NotifyJobMaterialsChanged through the shared event aggregator with a null payload, so
 * subscribers must react to the event itself rather than to its argument.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class JobMaterialsChangedNotification : IJobMaterialsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public JobMaterialsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void NotifyChanged()
        {
            _eventAggregator.GetEvent<NotifyJobMaterialsChanged>().Publish(null);
        }
    }
}
