/*
 * Reports whether the settings file exists, given no arguments.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsFileExistenceChecker
    {
        bool Exists();
    }
}
