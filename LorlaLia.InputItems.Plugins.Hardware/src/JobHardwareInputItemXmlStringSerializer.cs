/*
 * Turns a hardware input item into an XML string. Its fields become child elements of a Hardware
 * element, which gets a Category attribute. The finished element is then passed to the injected
 * generator, which produces the text.
 */
using System.Xml.Linq;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class JobHardwareInputItemXmlStringSerializer : IJobInputItemStringSerializer
    {
        private readonly IXmlGenerator _xmlGenerator;

        public JobHardwareInputItemXmlStringSerializer(IXmlGenerator xmlGenerator)
        {
            this._xmlGenerator = xmlGenerator;
        }    

        public string Serialize(IDisplayItem jobInputItem)
        {
            HardwareInputItem hardwareInputItem = jobInputItem as HardwareInputItem;


            // Nullable strings are coalesced to empty text, so each of these elements is emitted
            // even when its field is unset, keeping the element set and its order stable for every
            // item.
            XElement xElement = new XElement("Hardware",
                                      new XElement("UID", hardwareInputItem.UID ?? ""),
                                      new XElement("Name", hardwareInputItem.Name ?? ""),
                                      new XElement("Dimensions", hardwareInputItem.Dimensions ?? ""),
                                      new XElement("Quantity", hardwareInputItem.Quantity),
                                      new XElement("Notes", hardwareInputItem.Notes ?? ""),
                                      new XElement("MaterialUID", hardwareInputItem.MaterialUID ?? ""),
                                      new XElement("MaterialName", hardwareInputItem.MaterialName),
                                      new XElement("Note1", hardwareInputItem.Note1 ?? ""),
                                      new XElement("Note2", hardwareInputItem.Note2 ?? ""),
                                      new XElement("Note3", hardwareInputItem.Note3 ?? ""),
                                      new XElement("Note4", hardwareInputItem.Note4 ?? ""),
                                      new XElement("Group", hardwareInputItem.Group ?? ""),
                                      new XElement("Level", hardwareInputItem.Level),
                                      new XElement("ReportTags", hardwareInputItem.ReportTags ?? ""),
                                      new XElement("MaterialTag", hardwareInputItem.MaterialTag ?? ""));
            
            // The category text comes from the Resources class of the languages assembly rather
            // than a literal, so its value follows whatever that resource holds.
            xElement.SetAttributeValue("Category", Resources.Hardware);
            // How the element becomes a string, such as its formatting or declaration, is left
            // entirely to the injected IXmlGenerator.
            return this._xmlGenerator.Write(xElement);
        }
        
    }
}
