/*
 * Reads a current-format job file: it loads the XML, takes the account/InputItems element, adds
 * the items built from it to the job, then lets the reader factory fill in the job's other details
 * from the same document.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlFileJobRepositoryReader : IXmlFileJobRepositoryReader
   {
      private readonly XmlFileJobRepositoryReaderFactory _xmlFileJobRepositoryReaderFactory;
      private readonly XmlFileRepositoryReader _xmlFileRepositoryReader;
      private readonly IExceptionHandler _exceptionHandler;

      public XmlFileJobRepositoryReader(XmlFileJobRepositoryReaderFactory xmlFileJobRepositoryReaderFactory,
         IXmlElementToInputItemConverter xmlElementToInputItemConverter, IGroupInputItemGenerator groupInputItemGenerator,
         IExceptionHandler exceptionHandler)
      {
         _xmlFileJobRepositoryReaderFactory = xmlFileJobRepositoryReaderFactory;
         _exceptionHandler = exceptionHandler;
         // The item reader is built here, not injected, and shares the converter and group
         // generator passed in.
         _xmlFileRepositoryReader = new XmlFileRepositoryReader(xmlElementToInputItemConverter, groupInputItemGenerator);
      }

      public void Load(IJob job, string path)
      {
         // Any exception, such as a missing file, bad XML, or a missing account or InputItems
         // element (which fails as a null reference), goes to HandleQuietly, so Load returns
         // normally with whatever was added before the failure.
         try
         {
            var xDoc = System.Xml.Linq.XDocument.Load(path);
            var xmlItems = _xmlFileRepositoryReader.GetXmlItems(xDoc);
            _xmlFileRepositoryReader.LoadJobItems(job, xmlItems);
            _xmlFileJobRepositoryReaderFactory.LoadJobDetailsFromFile(job, xDoc);
         }
         catch (System.Exception ex)
         {
            _exceptionHandler.HandleQuietly(ex);
         }
      }
   }
}
