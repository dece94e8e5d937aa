/*
 * Broadcasts which optimised layout is now selected by publishing the given IUniqueOptimizedSheet
 * as the payload of NotifyOptimizationSelectedLayoutChanged on the shared Prism event aggregator;
 * it keeps no state of its own.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Interfaces.Jobs;

using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class OptimizationLayoutChangedNotification : IOptimizationLayoutChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizationLayoutChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;        
        }


        public void NotifyLayoutChanged(IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            _eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>().Publish(uniqueOptimizedSheet);
        }
    }
}
