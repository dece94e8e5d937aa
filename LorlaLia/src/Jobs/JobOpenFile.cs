/*
 * Opens a job file in three steps: store the path on the shared job file, load the job from that
 * path through the load repository, then announce a reload.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobOpenFile : IJobOpenFile
    {
        private readonly IJobFile _jobFile;
        private readonly IJobLoadRepository _jobLoadRepository;
        private readonly IJobLoaderNotification _jobLoaderNotification;


        public JobOpenFile(IJobFile jobFile, IJobLoadRepository jobLoadRepository,
            IJobLoaderNotification jobLoaderNotification)
        {
            _jobFile = jobFile;
            _jobLoadRepository = jobLoadRepository;
            _jobLoaderNotification = jobLoaderNotification;
        }

        public void OpenFile(string fileNameWithPath)
        {
            // The name is set before loading, so an empty path throws InvalidFileNameException and
            // nothing is loaded; if Load throws, the new name stays and no reload is announced.
            _jobFile.ChangeFileName(fileNameWithPath);
            _jobLoadRepository.Load(_jobFile.FileNameWithPath);
            _jobLoaderNotification.NotifyReload();
        }
    }
}
