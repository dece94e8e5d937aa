/*
 * Declares one operation that turns batch print settings into a sequence of XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces.Xml
{
    public interface ISettingsBatchPrintToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
