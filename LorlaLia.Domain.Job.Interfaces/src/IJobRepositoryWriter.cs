/*
 * Has the same signature as ILorlaLia3JobSaveRepository and saves a job to the given path.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobRepositoryWriter
    {
        void Save(IJob job, string path);
    }
}
