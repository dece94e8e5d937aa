/*
 * Resets an existing job in place rather than building a new one: it clears items, flags the
 * optimization, then applies the defaults.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobFactory : IJobFactory
    {
        private readonly IJobDefaultData _jobDefaultData; 

        public JobFactory(
            IJobDefaultData jobDefaultData
            )
        {
            _jobDefaultData = jobDefaultData;
        }

        public void Reset(IJob job)
        {
            job.Items.Clear();
            // Runs before the defaults, so its MakeDirty on the save state is cleared again by the
            // MakeClean at the end of Make.
            job.MakeOptimizationDirty();
            _jobDefaultData.Make(job);
        }
    }
}
