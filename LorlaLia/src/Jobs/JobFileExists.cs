/*
 * Checks whether a job file's full path exists on disk. File.Exists returns false instead of
 * throwing for an empty, invalid or inaccessible path.
 */
using System.IO;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobFileExists : IJobFileExists
    {
        public JobFileExists()
        {

        }

        public bool Exists(IJobFile jobFile)
        {
            return File.Exists(jobFile.FileNameWithPath);
        }
    }
}
