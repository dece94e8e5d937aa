/*
 * Loads user settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces.Registry
{
    public interface ISettingsUserRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsUser settingsUser);
    }
}
