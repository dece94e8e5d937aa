/*
 * Loads input item settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsInputItemsWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsInputItems settingsInputItems);
    }
}
