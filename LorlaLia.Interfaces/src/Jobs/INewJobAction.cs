/*
 * Creates a new job and returns its job file.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface INewJobAction
    {
        IJobFile CreateNewJob();
    }
}
