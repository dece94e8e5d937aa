/*
 * Loads display settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsDisplayLoadRepository
    {
        void LoadFromRegistry(ISettingsDisplay settingsDisplay);
    }
}
