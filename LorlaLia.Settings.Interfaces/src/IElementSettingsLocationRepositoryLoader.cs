/*
 * Reads the location settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsLocationRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
