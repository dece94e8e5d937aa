/*
 * Combines the add-pieces and re-optimize overlays of the optimized results tab into one visibility
 * flag. DisplayOverlay is worked out from the two children each time it is read; the overlay
 * update event makes bound views read it again.
 */
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsOverlayViewModel : ViewModelBase
    {
        public TabOptimizedResultsOverlayViewModel(IEventAggregator eventAggregator,
            TabOptimizedResultsReoptimizeOverlayViewModel tabOptimizedResultsReoptimizeOverlayViewModel,
            TabOptimizedResultsAddInputItemOverlayViewModel tabOptimizedResultsAddInputItemOverlayViewModel)
        {
            TabOptimizedResultsReoptimizeOverlayViewModel = tabOptimizedResultsReoptimizeOverlayViewModel;
            TabOptimizedResultsAddInputItemOverlayViewModel = tabOptimizedResultsAddInputItemOverlayViewModel;
            eventAggregator.GetEvent<RequestUpdateOptimizedOverlayEvent>().Subscribe(_ => OnPropertyChanged("DisplayOverlay"));
        }

        public TabOptimizedResultsReoptimizeOverlayViewModel TabOptimizedResultsReoptimizeOverlayViewModel { get; private set; }

        public TabOptimizedResultsAddInputItemOverlayViewModel TabOptimizedResultsAddInputItemOverlayViewModel { get; private set; }

        public bool DisplayOverlay
        {
            get
            {
                return TabOptimizedResultsAddInputItemOverlayViewModel.DisplayMoreInputPiecesRequired
                    || TabOptimizedResultsReoptimizeOverlayViewModel.DisplayReoptimizationRequired;
            }
        }
    }
}
