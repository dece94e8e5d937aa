/*
 * Declares a single call that upgrades stored settings for a new version.
 */
namespace LorlaLia.Interfaces
{
    public interface IUpgradeVersionSettingsService
    {
        void UpgradeStoredSettingsForNewVersion();
    }
}
