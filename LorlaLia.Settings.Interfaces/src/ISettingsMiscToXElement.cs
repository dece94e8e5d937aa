/*
 * Turns the miscellaneous settings into a sequence of XML elements.
 */
using System.Xml.Linq;
using System.Collections.Generic;


namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsMiscToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
