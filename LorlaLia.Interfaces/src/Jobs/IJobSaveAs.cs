/*
 * Saves a job file under a new file name that includes its path.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobSaveAs
    {
        void SaveFileAs(IJobFile jobFile,
                         string newFileNameWithPath);
    }
}
