/*
 * Reads the company settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsCompanyRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
