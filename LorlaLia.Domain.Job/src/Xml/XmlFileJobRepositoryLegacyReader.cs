/*
 * Reads a legacy job file: it loads the XML, converts every InputPiece element into a display
 * item, adds them to the job, then lets the reader factory load the job's other details from the
 * same document. Any exception, such as a missing or malformed file, goes to HandleQuietly and is
 * not rethrown, so Load returns normally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlFileJobRepositoryLegacyReader : IXmlFileJobRepositoryLegacyReader
   {
      private IXmlElementToInputItemConverter _xmlElementToInputItemConverter;
      private readonly XmlFileJobRepositoryReaderFactory _xmlFileJobRepositoryReaderFactory;
      private readonly IExceptionHandler _exceptionHandler;

      public XmlFileJobRepositoryLegacyReader(XmlFileJobRepositoryReaderFactory xmlFileJobRepositoryReaderFactory, 
         IXmlElementToInputItemConverter xmlElementToInputItemConverter,
         IExceptionHandler exceptionHandler)
      {
         _xmlFileJobRepositoryReaderFactory = xmlFileJobRepositoryReaderFactory;
         _xmlElementToInputItemConverter = xmlElementToInputItemConverter;
         _exceptionHandler = exceptionHandler;
      }

      public void Load(IJob job, string path)
      {
         try
         {
            var xDoc = XDocument.Load(path);
            AddLoadedInputItemsToJobs(job, xDoc);
            _xmlFileJobRepositoryReaderFactory.LoadJobDetailsFromFile(job, xDoc);
         }
         catch (System.Exception ex)
         {
            _exceptionHandler.HandleQuietly(ex);
         }
      }

      /// <summary>
      /// Returns an empty list for any path; the file is not read.
      /// </summary>
      public IEnumerable<IDisplayItem> GetItems(string path)
      {
         return new List<IDisplayItem>();
      }

      private void AddLoadedInputItemsToJobs(IJob job, XDocument xDoc)
      {
         job.AddInputItems(GetInputItemsFromXmlString(xDoc));
      }

      private IEnumerable<IDisplayItem> GetInputItemsFromXmlString(XDocument xDoc)
      {
         // Descendants searches every depth, so nested InputPiece elements become separate flat
         // items; ToList converts all of them before AddInputItems runs, so one failed conversion
         // adds none.
         IEnumerable<XElement> descendants = xDoc.Descendants("InputPiece");
         return descendants
            .Select(c => _xmlElementToInputItemConverter.ConvertLegacyElementToItem(c))
            .ToList();
      }

      private const string ItemsElement = "InputPiece";
   }
}
