/*
 * Declares one operation that turns input items settings into a sequence of XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces.Xml
{
    public interface ISettingsInputItemsToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
