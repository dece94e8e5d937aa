/*
 * Turns an XElement into a display item: legacy elements need no parent, while the current form
 * takes the parent item.
 */
using System.Xml.Linq;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IXmlElementToInputItemConverter
    {
        IDisplayItem ConvertLegacyElementToItem(XElement xElement);
        IDisplayItem ConvertElementToItem(XElement xElement, IDisplayItem parent);
    }
}
