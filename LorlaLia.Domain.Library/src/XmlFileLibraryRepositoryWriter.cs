/*
 * Saves library items to an XML file, builds per-item file names from item names, and deletes item
 * files from a folder. Saving wraps the serialized display items in a root element stamped with
 * the UI version. RemoveItems relies on GenerateFileName, so a file is only found if its name
 * still matches what that method produces now.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Job.Xml;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Xml.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;


namespace LorlaLia.Domain.Library
{
    public class XmlFileLibraryRepositoryWriter : IXmlFileLibraryRepositoryWriter
    {
        readonly IVersion version;
        readonly IDirectoryServices directoryServices;
        readonly ILorlaLiaXElement lorlaLiaXElement;
        readonly XmlFileRepositoryWriter xmlFileRepositoryWriter;

        public XmlFileLibraryRepositoryWriter(IAvailableInputItemPlugins availablePlugins,
                                              IVersion version,
                                              IDirectoryServices directoryServices,
                                              ILorlaLiaXElement lorlaLiaXElement)
        {
            this.version = version;
            this.directoryServices = directoryServices;
            this.lorlaLiaXElement = lorlaLiaXElement;
            xmlFileRepositoryWriter = new XmlFileRepositoryWriter(availablePlugins);
        }

        public void Save(IEnumerable<ILibraryItem> items, string path)
        {
            // Every save starts from a fresh root element, so the file holds exactly the items
            // passed in.
            var element = NewCutAssistXmlElement();

            element.Add(xmlFileRepositoryWriter.SerializeInputItems(items.Select(x => x.DisplayItem)));
            // The parent folder is created first so the save does not fail on a new library path.
            directoryServices.EnsureFileParentDirectoryExists(path);
            lorlaLiaXElement.Save(element, path);
        }

        public string GenerateFileName(ILibraryItem item)
        {
            // The character class holds every character the platform disallows in file names,
            // escaped so none acts as regex syntax.
            var regex = new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]");

            string sanitised = regex.Replace(item.DisplayItem.Name, "");

            // A suffix is added only when characters were removed. For example "A/B" becomes "AB_"
            // plus the UID, which keeps it apart from an item actually named "AB".
            if (sanitised != item.DisplayItem.Name)
                sanitised += @"_" + item.DisplayItem.UID;

            return sanitised;
        }

        public void RemoveItems(IEnumerable<ILibraryItem> items, string path)
        {
            foreach (var item in items)
            {
                foreach (var filePath in Directory.GetFiles(path))
                {
                    var fileInfo = new FileInfo(filePath);
                    // The name without its extension is compared with the name that
                    // LibraryRepositoryWriter.Save gives the file, so "LibraryPromptShelf 1.5.xml"
                    // matches an item whose generated name is "Shelf 1.5".
                    var nameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    var generatedFileName = "LibraryPrompt" + GenerateFileName(item);
                    if (nameWithoutExtension == generatedFileName)
                        File.Delete(filePath);
                }
            }
        }

        XElement NewCutAssistXmlElement()
        {
            var element = new XElement(Constants.Save.RootElementName);
            // The version string is written as an attribute on the root element.
            element.SetAttributeValue(Constants.Save.UiVersion, version.ToString());
            return element;
        }


    }
}
