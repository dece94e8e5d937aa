/*
 * Loads input item settings from XML; XContainer lets callers pass either an XDocument or an
 * XElement.
 */
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces
{
    public interface IXElementInputItemSettingsRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
