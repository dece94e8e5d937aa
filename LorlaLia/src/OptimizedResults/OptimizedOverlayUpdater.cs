/*
 * Asks every overlay of the results tabs, and the print menu, to read their flags again, by
 * publishing RequestUpdateOptimizedOverlayEvent with a null payload.
 */
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizedOverlayUpdater : IOptimizedOverlayUpdater
    {
        private readonly IEventAggregator _eventAggregator;

        public OptimizedOverlayUpdater(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Update()
        {
            _eventAggregator.GetEvent<RequestUpdateOptimizedOverlayEvent>().Publish(null);
        }
    }
}
