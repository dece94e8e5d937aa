/*
 * Declares a parameterless upgrade step for the settings file repository.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface IFileSettingsRepositoryUpgrader
    {
        void Upgrade();
    }
}
