/*
 * Reads the company logo settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsCompanyLogoRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
