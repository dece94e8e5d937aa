/*
 * Saves the settings location repository; takes and returns nothing.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLocationRepositoryWriter
    {
        void Save();
    }
}
