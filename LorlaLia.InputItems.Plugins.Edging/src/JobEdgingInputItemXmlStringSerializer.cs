/*
 * Serializes an edging input item to an indented XML fragment without a declaration. The root
 * EdgingItem holds one child element per property. Null strings are written as empty text, so
 * every element is always present. A FriendlyName attribute carries the localized edging name.
 */
using LorlaLia.InputItems.Interfaces;
using System.Xml;
using System.Xml.Linq;
using System.IO;

#pragma warning disable
namespace LorlaLia.InputItems.Plugins.Edging
{
    public class JobEdgingInputItemXmlStringSerializer : IJobInputItemStringSerializer
    {
        public string Serialize(IDisplayItem jobInputItem)
        {
            // The "as" cast gives null for other item types, and the next line's member access
            // then throws NullReferenceException.
            var item = jobInputItem as EdgingInputItem;
            var root = new XElement("EdgingItem",
                       new XElement("UID", item.UID ?? ""),
                        new XElement("Name", item.Name ?? ""),
                        new XElement("Length", item.Length),
                        new XElement("Quantity", item.Quantity),
                        new XElement("Notes", item.Notes ?? ""),
                        new XElement("MaterialUID", item.MaterialUID??""),
                        new XElement("MaterialName", item.MaterialName),
                        new XElement("Note1", item.Note1 ?? ""),
                        new XElement("Note2", item.Note2 ?? ""),
                        new XElement("Note3", item.Note3 ?? ""),
                        new XElement("Note4", item.Note4 ?? ""),
                        new XElement("Group", item.Group ?? ""),
                        new XElement("Level", item.Level),
                        new XElement("ReportTags", item.ReportTags ?? ""),
                        new XElement("MaterialTag", item.MaterialTag ?? "")
                    );
            // The attribute text comes from the current resource culture, so it varies with the UI
            // language.
            root.SetAttributeValue("FriendlyName", Languages.Properties.Resources.Edging);
            var setting = new XmlWriterSettings();
            setting.OmitXmlDeclaration = true;
            setting.Indent = true;
            using (StringWriter sw = new StringWriter())
            {
                using (var writer = XmlWriter.Create(sw, setting))
                {
                    root.Save(writer);
                    // Closing the writer flushes its buffer into the StringWriter. Without it,
                    // sw.ToString() could return incomplete XML.
                    writer.Close();
                    return sw.ToString();
                }
            }
        }
    }
}
