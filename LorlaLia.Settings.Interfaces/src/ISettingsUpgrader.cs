/*
 * One call with no arguments and no result updates stored settings.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsUpgrader
    {
        void EnsureLatestVersion();
    }
}
