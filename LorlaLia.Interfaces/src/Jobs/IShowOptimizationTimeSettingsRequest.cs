/*
 * Declares a single parameterless call requesting display of the optimization time settings.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IShowOptimizationTimeSettingsRequest
    {
        void ShowOptimizationTimeSettings();
    }
}
