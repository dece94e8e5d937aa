/*
 * Reads the tax settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsTaxRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
