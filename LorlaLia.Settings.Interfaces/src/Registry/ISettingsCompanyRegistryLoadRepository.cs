/*
 * Loads company settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces.Registry
{
    public interface ISettingsCompanyRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsCompany settingsCompany);
    }
}
