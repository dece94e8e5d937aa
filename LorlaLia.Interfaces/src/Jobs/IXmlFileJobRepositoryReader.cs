/*
 * Loads XML file data from a path into the job object passed in.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IXmlFileJobRepositoryReader
    {
        void Load(IJob job, string path);
    }
}
