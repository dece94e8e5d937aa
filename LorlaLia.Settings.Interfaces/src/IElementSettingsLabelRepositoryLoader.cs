/*
 * Reads the label settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsLabelRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
