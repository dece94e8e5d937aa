/*
 * Loads tax settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsTaxWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsTax settingsTax);
    }
}
