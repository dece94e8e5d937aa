/*
 * Declares one operation that turns settings into a sequence of XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsWrapperToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
