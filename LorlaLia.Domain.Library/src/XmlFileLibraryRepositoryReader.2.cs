/*
 * Loads library items from an XML job file on disk and returns them as library items. The
 * document's item root is found by the shared job reader, and its elements are turned into input
 * items. Each input item is then wrapped by the library item factory under a freshly generated id.
 * Failures are reported to the exception handler instead of being thrown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Guid.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class XmlFileLibraryRepositoryReader : IXmlFileLibraryRepositoryReader
    {
        private readonly XmlFileRepositoryReader _xmlFileRepositoryReader;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly ILorlaLiaGuid _lorlaLiaGuid;

        public XmlFileLibraryRepositoryReader(IXmlElementToInputItemConverter xmlElementToInputItemConverter, 
                                              IGroupInputItemGenerator groupInputItemGenerator,
                                              IExceptionHandler exceptionHandler,
                                              ILibraryItemFactory libraryItemFactory,
                                              ILorlaLiaGuid lorlaLiaGuid)
        {
            _exceptionHandler = exceptionHandler;
            _libraryItemFactory = libraryItemFactory;
            _lorlaLiaGuid = lorlaLiaGuid;
            _xmlFileRepositoryReader = new XmlFileRepositoryReader(xmlElementToInputItemConverter, groupInputItemGenerator);
        }

        public IEnumerable<ILibraryItem> GetItems(string path)
        {
            var result = new List<ILibraryItem>();
            try
            {
                // A load or parse failure here jumps to the catch, so the caller gets an empty
                // list rather than an exception.
                var document = XDocument.Load(path);
                var root = _xmlFileRepositoryReader.GetXmlItems(document);
                // A document without an item root is treated as an empty library.
                if (root == null)
                    return result;

                var inputItems = _xmlFileRepositoryReader.LoadInputItemsFromXmlData(root);
                // Ids come from a new GUID per item, so loading the same file twice gives the same
                // items different ids.
                result.AddRange(inputItems.Select(item => _libraryItemFactory.Create(item, _lorlaLiaGuid.NewGuid().ToString())));
            }
            catch (System.Exception exception)
            {
                // Errors are handled quietly, and the method still returns a list, never null.
                _exceptionHandler.HandleQuietly(exception);
            }

            return result;
        }
    }
}
