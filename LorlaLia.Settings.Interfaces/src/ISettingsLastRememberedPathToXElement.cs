/*
 * Turns the remembered paths into a sequence of XML elements.
 */
using System.Xml.Linq;
using System.Collections.Generic;


namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLastRememberedPathToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
