using System.Collections.Generic;
using System.Xml.Linq;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Turns user settings into XML elements. Declared in LorlaLia.Settings.Xml, not the Interfaces
    /// namespace.
    /// </summary>
    public interface ISettingsUserWrapperToXElement
    {
        IEnumerable<XElement> CreateElements();
    }
}
