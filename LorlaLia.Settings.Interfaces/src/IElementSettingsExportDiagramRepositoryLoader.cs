/*
 * Reads the diagram export settings section from an XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsExportDiagramRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
