/*
 * Builds job-opening objects that all share one job file, one reload notifier and one load
 * repository. The repository is made here from the job, its default data, the missing-materials
 * check and the repository source factory.
 */
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobOpenFileFactory : IJobOpenFileFactory
    {
        private readonly IJobFile _jobFile;
        private readonly IJobLoaderNotification _jobLoaderNotification;
        private readonly IInputItemsMissingMaterials _inputItemsMissingMaterials;
        private readonly JobLoadRepository _jobLoadRepository;

        public JobOpenFileFactory(IJob job,
            IJobFile jobFile, IJobLoaderNotification jobLoaderNotification, 
            IJobDefaultData jobDefaultData, 
            IJobRepositorySourceFactory jobRepositorySourceFactory, 
            IInputItemsMissingMaterials inputItemsMissingMaterials)
        {
            _jobFile = jobFile;
            _jobLoaderNotification = jobLoaderNotification;
            _inputItemsMissingMaterials = inputItemsMissingMaterials;

            // This is built once per factory, so every JobOpenFile handed out loads through this
            // same repository and into the same job.
            _jobLoadRepository = new JobLoadRepository(jobDefaultData,
                                                             job,
                                                            _inputItemsMissingMaterials,
                                                            jobRepositorySourceFactory);
        }

        public IJobOpenFile CreateLorlaLiaOpenFile()
        {
            // Each call returns a new JobOpenFile, but its collaborators are the shared instances
            // held above.
            return new JobOpenFile(_jobFile, _jobLoadRepository, _jobLoaderNotification);
        }
    }
}
