/*
 * Announces a layout change, passing the affected unique optimized sheet.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationLayoutChangedNotification
    {
        void NotifyLayoutChanged(IUniqueOptimizedSheet uniqueOptimizedSheet);
    }
}
