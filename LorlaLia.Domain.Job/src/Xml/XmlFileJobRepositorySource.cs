/*
 * Gives callers one load and save entry point for job files by delegating to an injected XML
 * reader and writer. Loading first confirms the file exists and fails fast with
 * FileNotFoundException carrying the path; saving goes straight to the writer with no check.
 */
using System.IO;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job.Xml
{
    public class XmlFileJobRepositorySource : IJobRepositorySource
    {
        private readonly IXmlFileJobRepositoryWriter _IjobRepositoryWriter;
        private readonly IXmlFileJobRepositoryReader _IjobRepositoryReader;

        public XmlFileJobRepositorySource(IXmlFileJobRepositoryWriter xmlFileJobRepositoryWriter,
                                          IXmlFileJobRepositoryReader xmlFileJobRepositoryReader)
        {
            _IjobRepositoryWriter = xmlFileJobRepositoryWriter;
            _IjobRepositoryReader = xmlFileJobRepositoryReader;
        }

        public void Load(IJob job, string path)
        {
            CheckIfFileExists(path);
            _IjobRepositoryReader.Load(job, path);
        }

        public void Save(IJob job, string path)
        {
            _IjobRepositoryWriter.Save(job, path);
        }

        /// <summary>
        /// File.Exists also returns false for a null or empty path or one the process cannot
        /// access, so those cases surface as the same exception.
        /// </summary>
        private void CheckIfFileExists(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException(filename);
        }
    }
}
