/*
 * Contract for writing input-items settings out as a sequence of LINQ to XML elements.
 */
namespace LorlaLia.Settings.Interfaces.Xml
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Settings input items to xml element.
    /// </summary>
    public interface ISettingsInputItemsToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
