/*
 * Reads the display settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsDisplayRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
