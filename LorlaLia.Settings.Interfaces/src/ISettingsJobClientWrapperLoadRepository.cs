/*
 * Loads job client settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobClientWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsJobClient settingsJobClient);
    }
}
