/*
 * Asks for an optimisation run by publishing RequestRunOptimizationOnJobEvent with run arguments;
 * the optimisation itself is carried out by subscribers.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Jobs
{
    public class OptimizationRunner : IOptimizationRunner
    {    
        private readonly IEventAggregator _eventAggregator;

        public OptimizationRunner(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Sets SwitchToOptimizationTab to true by default; OptimizationCompletedNotification reads
        /// this flag when it chooses the results tab.
        /// </summary>
        public void RunOptimization()
        {
            RunOptimization(new OptimizerRunEventArgs { SwitchToOptimizationTab = true }); 
        }

        public void RunOptimization(OptimizerRunEventArgs optimizerRunEventArgs)
        {
            _eventAggregator.GetEvent<RequestRunOptimizationOnJobEvent>().Publish(optimizerRunEventArgs);
        }
    }
}
