/*
 * Signals after a save that the job file's save state has changed, by publishing
 * NotifyJobFileSaveStateChanged with a null payload on the Prism event aggregator; JobSave and
 * JobSaveAs call it after writing.
 */
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.EventAggregation;


namespace LorlaLia.Jobs
{
    public class JobPersistanceNotification : IJobPersistanceNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public JobPersistanceNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void NotifyPersistance()
        {
            _eventAggregator.GetEvent<NotifyJobFileSaveStateChanged>().Publish(null );
        }
    }
}
