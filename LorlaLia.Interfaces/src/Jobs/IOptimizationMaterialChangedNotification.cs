/*
 * Announces a material change, passing the optimizer results for that material.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationMaterialChangedNotification
    {
        void NotifyMaterialChanged(IOptimizerResultsForMaterial optimizerResultsForMaterial);
    }
}
