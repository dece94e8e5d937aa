/*
 * Reads the job code settings section from a given XML container.
 */
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsJobCodeRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
