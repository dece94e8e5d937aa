/*
 * Contract for writing input-item panel settings out as a sequence of LINQ to XML elements.
 */
namespace LorlaLia.Settings.Interfaces.Xml
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Settings input item panel to xml element.
    /// </summary>
    public interface ISettingsInputItemPanelToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
