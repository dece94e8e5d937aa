/*
 * Contract for loading input-item settings from XML. The parameter is an XContainer, so either an
 * XDocument or an XElement can be passed.
 */
namespace LorlaLia.Settings.Interfaces
{
    using System.Xml.Linq;

    public interface IXElementInputItemSettingsRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
