/*
 * Stores a map from piece column name to column index in an XML file at a fixed path, as a
 * PieceColumns root holding one ImportColumn element per pair with Name and Index children. Load
 * reads every ImportColumn anywhere in the document; Save builds the tree, creates the folder if
 * needed and hands the writing to the injected element saver.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class XmlPieceColumnsRepositorySource
    {
        private readonly ILorlaLiaXElement _lorlaLiaXElement;
        private readonly string _path;

        public XmlPieceColumnsRepositorySource(string path, 
            ILorlaLiaXElement lorlaLiaXElement)
        {
            _path = path;
            _lorlaLiaXElement = lorlaLiaXElement;
        }

        public Dictionary<string, string> Load()
        {
            var file = new FileInfo(_path);
            // A missing file yields an empty map rather than an error.
            if (file.Exists == false)
            {
                return new Dictionary<string, string>();
            }

            var document = XDocument.Load(_path);
            var query = from element in document.Descendants("ImportColumn")
                        select new
                               {
                                   // A missing Name or Index child becomes an empty string, so two
                                   // entries that both lack a Name share the empty key.
                                   Name = (string)element.Element("Name") ?? string.Empty,
                                   Index = (string)element.Element("Index") ?? string.Empty
                               };
            var dictionary = new Dictionary<string, string>();
            foreach (var pair in query)
            {
                var key = pair.Name ?? "";
                var value = pair.Index ?? "";
                // On duplicate names the first entry in document order wins, and later ones are
                // dropped.
                if (!dictionary.ContainsKey(key))
                {
                    dictionary.Add(key, value);
                }
            }
            return dictionary;
        }

        public void Save(Dictionary<string, string> columns)
        {
            var root = new XElement("PieceColumns");
            foreach (var pair in columns)
            {
                var importColumn = new XElement("ImportColumn",
                     new XElement("Name", pair.Key ?? ""),
                     new XElement("Index", pair.Value ?? "")
                     );
                root.Add(importColumn);
            }

            var directory = new DirectoryInfo(Path.GetDirectoryName(_path));
            if (!directory.Exists)
            {
                directory.Create();
            }
            _lorlaLiaXElement.Save(root, _path);
        }
    }
}
