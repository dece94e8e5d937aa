/*
 * Loads CSV settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsCsvLoadRepository
    {
        void LoadFromRegistry(ISettingsCsv settingsCsv);
    }
}
