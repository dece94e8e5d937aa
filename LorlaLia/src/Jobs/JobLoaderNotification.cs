/*
 * Announces that the job was reloaded. It publishes save-state, details-reload and results-clear
 * events through the shared Prism event aggregator, then hands on to the input-items change
 * notice.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class JobLoaderNotification : IJobLoaderNotification
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IJobInputItemsChangedNotification _jobInputItemsChangedNotification;

        public JobLoaderNotification(IEventAggregator eventAggregator,
            IJobInputItemsChangedNotification jobInputItemsChangedNotification)
        {
            _eventAggregator = eventAggregator;
            _jobInputItemsChangedNotification = jobInputItemsChangedNotification;
        }

        /// <summary>
        /// The order is fixed and every payload is null: save state first, then details reload,
        /// then clearing of old optimisation results, and last the input-items change notice.
        /// </summary>
        public void NotifyReload()
        {
            _eventAggregator.GetEvent<NotifyJobFileSaveStateChanged>().Publish(null);

            _eventAggregator.GetEvent<NotifyJobDetailsReload>().Publish(null);
            _eventAggregator.GetEvent<NotifyOptimizationResultsClear>().Publish(null );
            _jobInputItemsChangedNotification.NotifyChanged();
        }
    }
}
