/*
 * Loads optimization render settings from the registry into an object that the caller supplies and
 * keeps.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizationRenderSettingsWrapperLoadRepository
    {
        void LoadFromRegistry(ISettingsOptimizationRender settingsOptimizationRender);
    }
}
