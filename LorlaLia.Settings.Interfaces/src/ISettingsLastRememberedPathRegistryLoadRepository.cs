/*
 * Loads last remembered path settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLastRememberedPathRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsLastRememberedPath settingsLastRememberedPath);
    }
}
