/*
 * Resets an existing job rather than building a new one: it clears the items, marks the
 * optimisation results stale, then applies the defaults.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobFactory : IJobFactory
    {
        public JobFactory(IJobDefaultData jobDefaultData)
        {
            this.jobDefaultData = jobDefaultData;
        }

        public void Reset(IJob job)
        {
            job.Items.Clear();
            // With JobDefaultData, the unsaved mark set here is cleared again by MakeClean at the
            // end of Make, while IsOptimizationDirty stays true.
            job.MakeOptimizationDirty();
            jobDefaultData.Make(job);
        }
        
        private readonly IJobDefaultData jobDefaultData;
    }
}
