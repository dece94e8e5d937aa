/*
 * Loads localization settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces.Registry
{
    public interface ISettingsLocalizationRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsLocalization settings);
    }
}
