/*
 * Represents a new job dialog outcome whose Execute returns the resulting job file.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs.CreateNewJob
{
    public interface INewJobDialogResult
    {
        IJobFile Execute();
    }
}
