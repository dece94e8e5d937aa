/*
 * Reads the miscellaneous settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsMiscRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
