/*
 * Saves the current job to the path the given job file already holds, then announces the change of
 * save state; the path is only read, never changed.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobSave : IJobSave
    {
        public JobSave(ILorlaLia3JobSaveRepository lorlaLia3JobSaveRepository, IJob job,
                       IJobPersistanceNotification jobPersistanceNotification )
        {
            _lorlaLia3JobSaveRepository = lorlaLia3JobSaveRepository;
            _job = job;
            _jobPersistanceNotification = jobPersistanceNotification;
        }

        public void SaveFile(IJobFile jobFile)
        {
            _lorlaLia3JobSaveRepository.Save(_job, jobFile.FileNameWithPath );
            // This runs only after Save returns, so a failed write leaves the save-state notice
            // unsent.
            _jobPersistanceNotification.NotifyPersistance();

        }
	
        private readonly ILorlaLia3JobSaveRepository _lorlaLia3JobSaveRepository;
        private readonly IJob _job;
        private readonly IJobPersistanceNotification _jobPersistanceNotification;

    }
}
