/*
 * Reports whether the given job file exists.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobFileExists
    {
        bool Exists(IJobFile jobFile);
    }
}
