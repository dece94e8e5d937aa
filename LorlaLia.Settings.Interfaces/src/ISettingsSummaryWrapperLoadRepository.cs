/*
 * Loads summary settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsSummaryWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsSummary settingsSummary);
    }
}
