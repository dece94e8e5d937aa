/*
 * Implementations save the given job to the given path.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobRepositoryWriter
    {
        void Save(IJob job, string path);
    }
}
