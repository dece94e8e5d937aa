/*
 * Serializes an XElement to an indented string with no XML declaration.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class XmlGenerator : IXmlGenerator
    {
        public string Write(XElement data)
        {
            var settings = getXmlWriterSettings();

            var textWriter = new StringWriter();
            var xmlWriter = XmlWriter.Create(textWriter, settings);
            data.Save(xmlWriter);
            // Closing the writer flushes its buffered output into the StringWriter; reading the
            // text before this could miss content.
            xmlWriter.Close();
            return textWriter.ToString();
        }

        private static XmlWriterSettings getXmlWriterSettings()
        {
            var settings = new XmlWriterSettings
							{
								OmitXmlDeclaration = true,
								Indent = true
							};
            return settings;
        }
    }
}
