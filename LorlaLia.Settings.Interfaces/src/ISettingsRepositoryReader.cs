/*
 * Contract for loading settings from their store; it takes no arguments and returns nothing.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsRepositoryReader
    {
        void Load();
    }
}
