/*
 * Tracks whether the summarized results are out of date and offers a command that runs the
 * optimization again. Changes to optimization settings, job input items or job materials set
 * DisplayOptimizationRequired to true, and new optimizer results set it back to false; the flag
 * changes only through these event handlers. The command starts the run through
 * IOptimizationRunner, and the flag clears only when NotifyOptimizerResultsChanged arrives, not
 * when the command is issued.
 */
using System;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.SummarizedResults
{
    public class TabSummarizedResultsReoptimizeOverlayViewModel : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IOptimizationRunner _optimizationRunner;
        private bool _displayOptimizationRequired;

        public TabSummarizedResultsReoptimizeOverlayViewModel(IEventAggregator eventAggregator,
            IOptimizationRunner optimizationRunner)
        {
            _eventAggregator = eventAggregator;
            _optimizationRunner = optimizationRunner;
            Subscribe();
            // The command can always execute; DisplayOptimizationRequired alone shows whether a
            // run is needed.
            ReOptimizeCommand = new DelegateCommand<object>(_ => OnReOptimize(), _ => true);
        }

        private void Subscribe()
        {
            _eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Subscribe(_ => OnOptimizedResultsChanged());
            _eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Subscribe(_ => OnOptimizationSettingsItemChanged());
            _eventAggregator.GetEvent<NotifyJobInputItemsChanged>().Subscribe(_ => OnJobInputChanged());
            _eventAggregator.GetEvent<NotifyJobMaterialsChanged>().Subscribe(_ => OnJobInputChanged());
        }

        public DelegateCommand<object> ReOptimizeCommand { get; private set; }

        public bool DisplayOptimizationRequired
        {
            get { return _displayOptimizationRequired; }
            private set
            {
                // Skipping an unchanged value stops repeated change events from raising
                // PropertyChanged again.
                if (_displayOptimizationRequired == value)
                    return;
                _displayOptimizationRequired = value;
                OnPropertyChanged("DisplayOptimizationRequired");
            }
        }

        private void OnJobInputChanged()
        {
            RequiresReOptimization();
        }

        private void RequiresReOptimization()
        {
            DisplayOptimizationRequired = true;
        }

        private void OnReOptimize()
        {
            // Passes SwitchToOptimizationTab as false in the run arguments; the overlay flag is
            // not changed here and waits for the results event.
            _optimizationRunner.RunOptimization(new OptimizerRunEventArgs { SwitchToOptimizationTab = false });
        }

        private void OnOptimizedResultsChanged()
        {
            DisplayOptimizationRequired = false;
        }

        private void OnOptimizationSettingsItemChanged()
        {
            RequiresReOptimization();
        }
    }
}
