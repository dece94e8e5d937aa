/*
 * Loads optimizer settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizerWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsOptimizer settingsOptimizer);
    }
}
