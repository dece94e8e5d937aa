/*
 * Starts a new job: the job factory resets the shared job, a reload is announced, then the job
 * file's path and unsaved flag are cleared and that same job file is returned.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class NewJobAction : INewJobAction
    {
        private readonly IJobFactory _jobFactory;
        private readonly IJobFile _jobFile;
        private readonly IJob _job;
        private readonly IJobLoaderNotification _jobLoaderNotification;


        public NewJobAction(IJobFactory jobFactory,
            IJobFile jobFile, IJob job, IJobLoaderNotification jobLoaderNotification)
        {
            _jobFactory = jobFactory;
            _jobFile = jobFile;
            _job = job;
            _jobLoaderNotification = jobLoaderNotification;
        }

        public IJobFile CreateNewJob()
        {
            _jobFactory.Reset(_job);
            // The reload is published before the job file is reset, so at that moment the file
            // still holds the old path and save state.
            _jobLoaderNotification.NotifyReload();
            _jobFile.Reset();
            return _jobFile;
        }
    }
}
