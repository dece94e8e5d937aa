/*
 * Contract for saving the current settings back to their store; it takes no arguments and returns
 * nothing.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsRepositoryWriter
    {
        void Save();
    }
}
