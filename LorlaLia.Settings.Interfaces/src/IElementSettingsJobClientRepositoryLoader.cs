/*
 * Reads the job client settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsJobClientRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
