/*
 * Reports whether the current job has no unsaved changes, going by the dirty flag on the job's own
 * save state.
 */
using System.Windows;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class CurrentJobFileHandler : ICurrentJobFileHandler
    {
        private readonly IJob _job;

        public CurrentJobFileHandler(IJob job)
        {
            _job = job;
        }

        public bool CurrentJobSaved()
        {
            if (_job.SaveState.IsDirty)
                return false;
            return true;
        }
    }
}
