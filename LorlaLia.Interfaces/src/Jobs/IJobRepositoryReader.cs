/*
 * Loads data from the given path into the job object passed in, returning nothing.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobRepositoryReader
    {
        void Load(IJob job, string path);
    }
}
