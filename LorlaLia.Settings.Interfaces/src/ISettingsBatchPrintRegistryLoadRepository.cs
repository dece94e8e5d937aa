/*
 * Loads batch print settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsBatchPrintRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsBatchPrint settingsMisc);
    }
}
