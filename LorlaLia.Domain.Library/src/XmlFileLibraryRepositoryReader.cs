/*
 * Loads library items from an XML file and wraps each one as a library item with a fresh
 * identifier. The actual XML parsing is delegated to an internal job-file reader, which first
 * finds the items element and then turns it into input items. Any failure is passed to the
 * exception handler, and the list gathered so far is returned instead of an exception.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Handlers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Guid.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class XmlFileLibraryRepositoryReader : IXmlFileLibraryRepositoryReader
    {
        readonly XmlFileRepositoryReader xmlFileRepositoryReader;
        readonly IExceptionHandler exceptionHandler;
        readonly ILibraryItemFactory libraryItemFactory;
        readonly ILorlaLiaGuid lorlaLiaGuid;

        public XmlFileLibraryRepositoryReader(IXmlElementToInputItemConverter xmlElementToInputItemConverter,
                                              IGroupInputItemGenerator groupInputItemGenerator,
                                              IExceptionHandler exceptionHandler,
                                              ILibraryItemFactory libraryItemFactory,
                                              ILorlaLiaGuid lorlaLiaGuid)
        {
            this.exceptionHandler = exceptionHandler;
            this.libraryItemFactory = libraryItemFactory;
            this.lorlaLiaGuid = lorlaLiaGuid;

            // The job-file reader is built here from the converter and group generator rather than
            // injected, so this class owns it.
            xmlFileRepositoryReader = new XmlFileRepositoryReader(xmlElementToInputItemConverter, groupInputItemGenerator);
        }

        public IEnumerable<ILibraryItem> GetItems(string path)
        {
            var items = new List<ILibraryItem>();

            try
            {
                var xDocument = XDocument.Load(path);
                var xmlElement = xmlFileRepositoryReader.GetXmlItems(xDocument);

                // A document with no items element is treated as an empty library, not an error.
                if (xmlElement == null)
                {
                    return items;
                }

                // The library item factory then wraps each of these input items.
                var inputItems = xmlFileRepositoryReader.LoadInputItemsFromXmlData(xmlElement, null);

                // Each item gets a newly generated GUID string on every load, so identifiers are
                // not kept between reads of the same file.
                items.AddRange(inputItems.Select(x => libraryItemFactory.Create(x, lorlaLiaGuid.NewGuid().ToString())));
            }
            catch (Exception e)
            {
                // Load, parse and factory errors all end here without being rethrown, so callers
                // always get a list back.
                exceptionHandler.HandleWithTracing(e);
            }

            return items;
        }

    }
}
