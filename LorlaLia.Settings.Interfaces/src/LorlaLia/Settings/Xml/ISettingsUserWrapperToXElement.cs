/*
 * Contract for writing user settings as XML elements. Unlike its sibling contracts, it is declared
 * in the LorlaLia.Settings.Xml namespace.
 */
namespace LorlaLia.Settings.Xml
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Settings user wrapper to xml element.
    /// </summary>
    public interface ISettingsUserWrapperToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
