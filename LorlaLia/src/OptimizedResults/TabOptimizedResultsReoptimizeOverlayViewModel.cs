/*
 * Drives the overlay that asks the user to re-run the optimization. A new optimizer result clears
 * the flag. A change to optimization settings, job input items or job materials sets it. Each of
 * these events then calls the shared overlay updater. The command starts a run through the
 * optimization runner, but the flag clears only when the results-changed event arrives, not when
 * the command runs.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsReoptimizeOverlayViewModel : ViewModelBase
    {
        private readonly IOptimizationRunner optimizationRunner;
        private readonly IOptimizedOverlayUpdater optimizedOverlayUpdater;

        private bool displayReoptimizationRequired=false;

        public TabOptimizedResultsReoptimizeOverlayViewModel(IOptimizationRunner optimizationRunner, IEventAggregator eventAggregator, IOptimizedOverlayUpdater optimizedOverlayUpdater)
        {
            this.optimizationRunner = optimizationRunner;
            this.optimizedOverlayUpdater = optimizedOverlayUpdater;
            RunOptimizerCommand = new DelegateCommand<object>(
               param => RunOptimizer(),
               param => true
               );
            // The subscriptions are made at construction, and the flag stays false until the first
            // event arrives, so at first no re-optimize prompt is shown.
            RegisterEvents(eventAggregator);
        }

        public DelegateCommand<object> RunOptimizerCommand { get; private set; }

        private void RegisterEvents(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Subscribe(OnOptimizerChanged);
            eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Subscribe(OnOptimizerSettingChanged);
            // Three different events share one handler that takes an object parameter, and the
            // handler ignores their payload.
            eventAggregator.GetEvent<NotifyJobInputItemsChanged>().Subscribe(OnOptimizerSettingChanged);
            eventAggregator.GetEvent<NotifyJobMaterialsChanged>().Subscribe(OnOptimizerSettingChanged);
        }

        private void RunOptimizer()
        {
            optimizationRunner.RunOptimization();
        }

        private void OnOptimizerChanged(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            DisplayReoptimizationRequired = false;
            optimizedOverlayUpdater.Update();
        }

        private void OnOptimizerSettingChanged(object processedJobResultsHolder)
        {
            DisplayReoptimizationRequired = true;
            optimizedOverlayUpdater.Update();
        }

        public bool DisplayReoptimizationRequired
        {
            get {return displayReoptimizationRequired;}
            private set
            {
                // Returning early on an unchanged value stops repeated events of the same kind
                // from raising PropertyChanged again.
                if (displayReoptimizationRequired == value) return;
                displayReoptimizationRequired = value;
                OnPropertyChanged ( "DisplayReoptimizationRequired");
            }
        }
    }
}
