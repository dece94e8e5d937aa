/*
 * Implementations save a given job file and return nothing.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IJobSave
    {
        void SaveFile(IJobFile jobFile);
    }
}
