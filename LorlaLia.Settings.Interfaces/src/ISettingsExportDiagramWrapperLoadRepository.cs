/*
 * Loads export diagram settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsExportDiagramWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsExportDiagram settingsExportDiagram);
    }
}
