/*
 * Loads job default settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobDefaultsLoadRepository
    {
        void LoadFromRegistry(ISettingsJobDefaults settingsJobDefaults);
    }
}
