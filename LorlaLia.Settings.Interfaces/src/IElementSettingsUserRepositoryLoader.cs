/*
 * Reads the user settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsUserRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
