/*
 * Loads label settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLabelWrapperRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsLabel settings);
    }
}
