/*
 * Saves library items to a versioned job XML file, builds file names from item names, and deletes
 * item files from a folder. Save wraps the serialized display items in a Job element that carries
 * the version. Before writing, it makes sure the target directory exists. RemoveItems relies on
 * GenerateFileName to decide which files belong to an item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class XmlFileLibraryRepositoryWriter : IXmlFileLibraryRepositoryWriter
    {
        private readonly IVersion _version;
        private readonly IDirectoryServices _directoryService;
        private readonly ILorlaLiaXElement _lorlaLiaXElement;
        private readonly XmlFileRepositoryWriter _xmlFileRepositoryWriter;

        public XmlFileLibraryRepositoryWriter(IAvailableInputItemPlugins availablePlugins,
                                              IVersion version,
                                              IDirectoryServices directoryServices,
                                              ILorlaLiaXElement lorlaLiaXElement)
        {
            _version = version;
            _directoryService = directoryServices;
            _lorlaLiaXElement = lorlaLiaXElement;
            _xmlFileRepositoryWriter = new XmlFileRepositoryWriter(availablePlugins);
        }

        public void Save(IEnumerable<ILibraryItem> items, string path)
        {
            var jobElement = NewJobElement();
            jobElement.Add(_xmlFileRepositoryWriter.SerializeInputItems(items.Select(item => item.DisplayItem)));
            // The parent directory is created first so that saving to a new library folder does
            // not fail.
            _directoryService.EnsureFileParentDirectoryExists(path);
            _lorlaLiaXElement.Save(jobElement, path);
        }

        public string GenerateFileName(ILibraryItem item)
        {
            // The pattern strips characters that Windows forbids in file names, and dots as well.
            var expression = new Regex(@"[\\/:*?""<>|\.]");
            var result = expression.Replace(item.DisplayItem.Name, "");
            // For example, "Shelf 1.5" becomes "Shelf 15", which differs from the original, so
            // ".<UID>" is appended. A name that needs no stripping is returned unchanged.
            if (result != item.DisplayItem.Name)
                result = result + "." + item.DisplayItem.UID;

            return result;
        }

        public void RemoveItems(IEnumerable<ILibraryItem> items, string path)
        {
            foreach (var item in items)
            {
                foreach (var file in Directory.GetFiles(path))
                {
                    var fileInfo = new FileInfo(file);
                    // The whole generated name is compared, so extensions and any later dotted
                    // parts after it are ignored.
                    var fileName = fileInfo.Name;
                    var filePath = GenerateFileName(item);
                    // Every matching file is deleted, so one item can remove several files.
                    if (fileName == filePath || fileName.StartsWith(filePath + ".", StringComparison.Ordinal))
                        File.Delete(file);
                }
            }
        }

        private XElement NewJobElement()
        {
            var jobElement = new XElement(XmlElementNames.Job);
            // The version is written as an attribute on the root Job element.
            jobElement.SetAttributeValue(XmlElementNames.Version, _version.ToString());

            return jobElement;
        }
    }
}
