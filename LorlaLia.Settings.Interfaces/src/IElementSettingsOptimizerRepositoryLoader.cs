/*
 * Reads the optimizer settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsOptimizerRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
