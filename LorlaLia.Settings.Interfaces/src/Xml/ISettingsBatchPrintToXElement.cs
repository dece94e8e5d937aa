/*
 * Contract for writing batch-print settings out as a sequence of LINQ to XML elements.
 */
namespace LorlaLia.Settings.Interfaces.Xml
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Settings batch print to xml element.
    /// </summary>
    public interface ISettingsBatchPrintToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
