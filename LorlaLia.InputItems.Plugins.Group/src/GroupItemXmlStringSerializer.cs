/*
 * Turns a group input item into an indented XML fragment string with no XML declaration, holding
 * its UID, name, notes, quantity, import code and level as child elements.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group {
    /// <summary>
    /// Provides serialization support for xml strings for <see cref="GroupInputItem"/>.
    /// </summary>
    public class GroupItemXmlStringSerializer : IJobInputItemStringSerializer {
        /// <summary>
        /// Serialize input item into a xml string
        /// </summary>
        /// <param name="jobInputItem"></param>
        /// <returns></returns>
        public String Serialize(IDisplayItem jobInputItem) {
            var genericPieceInputItem = jobInputItem as GroupInputItem;
            // Null text fields become empty elements, so every child element is always written,
            // even when the item lacks that value.
            var xElement = new XElement("JobInputItem",
                                        new XElement("UID", genericPieceInputItem.UID ?? ""),
                                        new XElement("Name", genericPieceInputItem.Name ?? ""),
                                        new XElement("Notes", genericPieceInputItem.Notes ?? ""),
                                        new XElement("Quantity", genericPieceInputItem.Quantity),
                                        new XElement("ImportCode", genericPieceInputItem.ImportCode ?? ""),
                                        new XElement("Level", genericPieceInputItem.Level)
                );
            // The Type attribute comes from the localized resources, so its text follows the
            // resources in use.
            xElement.SetAttributeValue("Type", Languages.Properties.Resources.Group);
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true
            };
            using(var stringWriter = new StringWriter())
            using(var writer = XmlWriter.Create( stringWriter, settings ))
            {
                xElement.Save( writer );
                // Closing flushes the XmlWriter's buffered output into the StringWriter; reading
                // the string before this could return incomplete XML.
                writer.Close();
                return stringWriter.ToString();
            }
        }
    }
}
