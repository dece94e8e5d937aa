/*
 * Reads the input item settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsInputItemsRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
