/*
 * Reads the summary settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsSummaryRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
