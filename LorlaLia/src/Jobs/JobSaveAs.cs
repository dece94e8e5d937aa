/*
 * Saves the current job under a new path: the job file is renamed first, the job is written there,
 * and then the save-state change is announced.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobSaveAs : IJobSaveAs
    {
        public JobSaveAs(ILorlaLia3JobSaveRepository lorlaLia3JobSaveRepository, IJob job,
                       IJobPersistanceNotification jobPersistanceNotification)
        {
            _lorlaLia3JobSaveRepository = lorlaLia3JobSaveRepository;
            _job = job;
            _jobPersistanceNotification = jobPersistanceNotification;
        }

        public void SaveFileAs(IJobFile jobFile, string newFileNameWithPath)
        {
            // Because the rename comes before the write, an empty path throws
            // InvalidFileNameException before anything is saved; if Save then fails, the job file
            // keeps the new name.
            jobFile.ChangeFileName(newFileNameWithPath );
            _lorlaLia3JobSaveRepository.Save(_job, newFileNameWithPath );
            _jobPersistanceNotification.NotifyPersistance();

        }
	
        private readonly ILorlaLia3JobSaveRepository _lorlaLia3JobSaveRepository;
        private readonly IJob _job;
        private readonly IJobPersistanceNotification _jobPersistanceNotification;

    }
}
