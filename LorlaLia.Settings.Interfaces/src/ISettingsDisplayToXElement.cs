/*
 * Turns the display settings into a sequence of XML elements.
 */
using System.Xml.Linq;
using System.Collections.Generic;


namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsDisplayToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
