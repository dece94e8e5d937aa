/*
 * Turns a panel input item into an XML string. It casts the item to PanelInputItem and builds one
 * InputItem element with a child element for each panel property. It then adds a Type attribute
 * and passes the element to the injected IXmlGenerator, which produces the final text. Null text
 * properties become empty elements and a few fields get fixed fallbacks, so every child element
 * appears in every output.
 */
using System.Xml.Linq;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class JobPanelInputItemXmlStringSerializer : IJobInputItemStringSerializer
    {
        /// <summary>
        /// Set once in the constructor. It alone decides how the built element is rendered as text.
        /// </summary>
        private readonly IXmlGenerator _xmlGenerator;

        public JobPanelInputItemXmlStringSerializer(IXmlGenerator xmlGenerator)
        {
            _xmlGenerator = xmlGenerator;
        }

        public string Serialize(IDisplayItem jobInputItem)
        {
            // This cast throws InvalidCastException for any other IDisplayItem type. A null item
            // passes the cast and then fails at the first property read.
            var panel = (PanelInputItem)jobInputItem;

            // Children are written in the order listed here. Null text fields become empty
            // strings. CanRotate and Quantity are cast to nullable int, so a null becomes 2 or 0.
            // A null Dimensions becomes "L x W" and a null IncludeEdgingThickness becomes false.
            // Width, Height and Level have no fallback.
            var panelXElement = new XElement("InputItem",
                new XElement("UID", panel.UID ?? ""),
                new XElement("Name", panel.Name ?? ""),
                new XElement("Width", panel.Width),
                new XElement("Height", panel.Height),
                new XElement("CanRotate", (int?) panel.CanRotate ?? 2),
                new XElement("Dimensions", panel.Dimensions ?? "L x W"),
                new XElement("Quantity", (int?) panel.Quantity ?? 0),
                new XElement("EdgeLength1MaterialUID", panel.EdgeLength1MaterialUID ?? ""),
                new XElement("EdgeLength2MaterialUID", panel.EdgeLength2MaterialUID ?? ""),
                new XElement("EdgeWidth1MaterialUID", panel.EdgeWidth1MaterialUID ?? ""),
                new XElement("EdgeWidth2MaterialUID", panel.EdgeWidth2MaterialUID ?? ""),
                new XElement("LastKnownEdgingLength1MaterialName", panel.LastKnownEdgingLength1MaterialName ?? ""),
                new XElement("LastKnownEdgingLength2MaterialName", panel.LastKnownEdgingLength2MaterialName ?? ""),
                new XElement("LastKnownEdgingWidth1MaterialName", panel.LastKnownEdgingWidth1MaterialName ?? ""),
                new XElement("LastKnownEdgingWidth2MaterialName", panel.LastKnownEdgingWidth2MaterialName ?? ""),
                new XElement("Notes", panel.Notes ?? ""),
                new XElement("MaterialUID", panel.MaterialUID ?? ""),
                new XElement("MaterialName", panel.MaterialName ?? ""),
                new XElement("Note1", panel.Note1 ?? ""),
                new XElement("Note2", panel.Note2 ?? ""),
                new XElement("Note3", panel.Note3 ?? ""),
                new XElement("Note4", panel.Note4 ?? ""),
                new XElement("Group", panel.Group ?? ""),
                new XElement("ReportTags", panel.ReportTags ?? ""),
                new XElement("Level", panel.Level),
                new XElement("IncludeEdgingThickness", (bool?) panel.IncludeEdgingThickness ?? false),

                new XElement("HolesWidth1", panel.HolesWidth1 ?? ""),
                new XElement("HolesWidth2", panel.HolesWidth2 ?? ""),
                new XElement("HolesLength1", panel.HolesLength1 ?? ""),
                new XElement("HolesLength2", panel.HolesLength2 ?? ""),

                new XElement("GroovingWidth1", panel.GroovingWidth1 ?? ""),
                new XElement("GroovingWidth2", panel.GroovingWidth2 ?? ""),
                new XElement("GroovingLength1", panel.GroovingLength1 ?? ""),
                new XElement("GroovingLength2", panel.GroovingLength2 ?? ""),

                new XElement("MaterialTag", panel.MaterialTag ?? ""),
                
                new XElement("EdgingLength1Tag", panel.EdgingLength1Tag ?? ""),
                new XElement("EdgingLength2Tag", panel.EdgingLength2Tag ?? ""),
                new XElement("EdgingWidth1Tag", panel.EdgingWidth1Tag ?? ""),
                new XElement("EdgingWidth2Tag", panel.EdgingWidth2Tag ?? "")
                );



            // The attribute text comes from the Resources.Panel resource string, not from a fixed
            // literal.
            panelXElement.SetAttributeValue("Type", Resources.Panel);

            // Details such as the declaration or indentation are left to the generator's Write.
            return _xmlGenerator.Write(panelXElement);
        }
    }
}
