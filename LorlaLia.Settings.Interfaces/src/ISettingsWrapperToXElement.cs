/*
 * Contract for turning a group of settings into a sequence of LINQ to XML elements that callers
 * can add to a document.
 */
namespace LorlaLia.Settings.Interfaces
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Settings to xml element.
    /// </summary>
    public interface ISettingsWrapperToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
