/*
 * Serves as a repository source for legacy files by passing reads to the legacy reader and writes
 * to the injected writer.
 */
using System.IO;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlFileJobRepositoryLegacySource : IJobRepositorySource
   {
      private readonly IXmlFileJobRepositoryWriter _xmlFileJobRepositoryWriter;
      private readonly IXmlFileJobRepositoryReader _xmlFileJobRepositoryReader;
      private readonly IXmlElementToInputItemConverter _xmlElementToInputItemConverter;

      public XmlFileJobRepositoryLegacySource(IXmlFileJobRepositoryWriter xmlFileJobRepositoryWriter, IXmlFileJobRepositoryLegacyReader xmlFileJobRepositoryReader, 
         IXmlElementToInputItemConverter xmlElementToInputItemConverter)
      {
         _xmlElementToInputItemConverter = xmlElementToInputItemConverter;
         _xmlFileJobRepositoryWriter = xmlFileJobRepositoryWriter;
         _xmlFileJobRepositoryReader = xmlFileJobRepositoryReader;
      }

      public void Load(IJob job, string path)
      {
         // Checked before reading, so a missing file leaves Load as FileNotFoundException;
         // XmlFileJobRepositoryLegacyReader would otherwise hand that error to HandleQuietly.
         DoesPathExist(path);
         _xmlFileJobRepositoryReader.Load(job, path);
      }

      public void Save(IJob job, string path)
      {
         _xmlFileJobRepositoryWriter.Save(job, path);
      }

      private void DoesPathExist(string pathToLocation)
      {
         if (!File.Exists(pathToLocation))
            throw new FileNotFoundException(pathToLocation);
      }
   }
}
