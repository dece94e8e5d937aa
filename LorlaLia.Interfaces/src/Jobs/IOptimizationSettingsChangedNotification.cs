/*
 * Declares a single parameterless call announcing that optimization settings changed.
 */
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationSettingsChangedNotification
    {
        void Notify();
    }
}
