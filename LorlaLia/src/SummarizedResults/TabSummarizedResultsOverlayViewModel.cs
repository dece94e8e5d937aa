/*
 * Combines two overlay view models into one visibility flag for the summarized results tab. The
 * constructor takes both child view models and subscribes to RequestUpdateOptimizedOverlayEvent.
 * DisplayOverlay is worked out from the children's flags each time it is read, so it keeps no
 * state of its own. A computed value raises no change notification by itself, so the event handler
 * raises PropertyChanged for DisplayOverlay and bound views read it again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.OptimizedResults;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.SummarizedResults
{
    public class TabSummarizedResultsOverlayViewModel : ViewModelBase
    {
        public TabSummarizedResultsOverlayViewModel(IEventAggregator eventAggregator,
            TabSummarizedResultsReoptimizeOverlayViewModel tabSummarizedResultsReoptimizeOverlayViewModel,
            TabOptimizedResultsAddInputItemOverlayViewModel tabSummarizedResultsAddInputItemOverlayViewModel)
        {
            TabSummarizedResultsReoptimizeOverlayViewModel = tabSummarizedResultsReoptimizeOverlayViewModel;
            TabSummarizedResultsAddInputItemOverlayViewModel = tabSummarizedResultsAddInputItemOverlayViewModel;
            eventAggregator.GetEvent<RequestUpdateOptimizedOverlayEvent>().Subscribe(_ => OnUpdateOptimizedOverlayEvent());
        }
#pragma warning disable 1591
        public TabSummarizedResultsReoptimizeOverlayViewModel TabSummarizedResultsReoptimizeOverlayViewModel { get; private set; }
        public TabOptimizedResultsAddInputItemOverlayViewModel TabSummarizedResultsAddInputItemOverlayViewModel { get; private set; }
#pragma warning restore 1591


        public bool DisplayOverlay
        {
            get
            {
                // True when either child wants its overlay, so results that need re-optimizing
                // show the overlay even when no more input pieces are required.
                return TabSummarizedResultsAddInputItemOverlayViewModel.DisplayMoreInputPiecesRequired
                    || TabSummarizedResultsReoptimizeOverlayViewModel.DisplayOptimizationRequired;
            }
        }

        private void OnUpdateOptimizedOverlayEvent()
        {
            base.OnPropertyChanged("DisplayOverlay");
        }
    }
}
