/*
 * Loads input item panel settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces.Registry
{
    public interface IInputItemPanelSettingsRegistryLoadRepository
    {
        void LoadFromRegistry(IInputItemPanelSettings settings);
    }
}
