/*
 * Reads the CSV settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsCsvRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
