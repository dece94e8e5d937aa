/*
 * Reads the industry type settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsIndustryTypeRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
