/*
 * Implementations save the given job as an XML file at the given path.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IXmlFileJobRepositoryWriter
    {
        void Save(IJob job, string path);
    }
}
