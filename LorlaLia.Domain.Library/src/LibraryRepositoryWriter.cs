/*
 * Writes each saved library item to its own XML file in the library folder and delegates removal
 * to the XML writer.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Library
{
    public class LibraryRepositoryWriter : ILibraryRepositoryWriter
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IXmlFileLibraryRepositoryWriter _xmlFileLibraryRepositoryWriter;

        public LibraryRepositoryWriter(IXmlFileLibraryRepositoryWriter xmlFileLibraryRepositoryWriter, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _xmlFileLibraryRepositoryWriter = xmlFileLibraryRepositoryWriter;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Save(ILibraryItem item)
        {
            var fileName = _xmlFileLibraryRepositoryWriter.GenerateFileName(item);
            // The path takes the form library folder + /LibraryPrompt + generated name + .xml,
            // which matches the pattern the reader scans; for example, a generated name of Panel
            // gives .../LibraryPromptPanel.xml.
            _xmlFileLibraryRepositoryWriter.Save(new List<ILibraryItem> { item },  _lorlaLiaEnvironment.ApplicationLibraryPath + @"/LibraryPrompt" + fileName + ".xml");
        }

        public void Update(ILibraryItem item, ILibraryItem original)
        {
            // Removal runs before the save, so if both items map to the same file, the new content
            // is what remains.
            RemoveItems(new List<ILibraryItem>{original});
            Save(item);
        }

        public void RemoveItems(IEnumerable<ILibraryItem> items)
        {
            _xmlFileLibraryRepositoryWriter.RemoveItems(items, _lorlaLiaEnvironment.ApplicationLibraryPath);
        }
    }
}
