/*
 * Builds the optimized results tab view model from its child view models, which are shared for the
 * program's lifetime, so every tab built here shows the same layouts, legends and overlays.
 */
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class OptimizedResultsViewModelFactory
    {
        private readonly TabOptimizedResultsSummaryBarViewModel _summaryBar;
        private readonly TabOptimizedResultsNavigationViewModel _navigation;
        private readonly TabOptimizedResultsLayoutBarViewModel _layoutBar;
        private readonly TabOptimizedResultsEdgingLegendViewModel _edgingLegend;
        private readonly TabOptimizedResultsAddInputItemOverlayViewModel _addInputItemOverlay;
        private readonly TabOptimizedResultsReoptimizeOverlayViewModel _reoptimizeOverlay;
        private readonly TabOptimizedResultsBottomNavigationViewModel _bottomNavigation;
        private readonly TabOptimizedResultsRenderArea _renderArea;
        private readonly TabOptimizedResultsOverlayViewModel _overlay;
        private readonly TabOptimizedResultsRenderSideBarViewModel _renderSideBar;
        private readonly TabOptimizedResultsRenderOptimizationSettingsViewModel _renderOptimizationSettings;
        private readonly IEventAggregator _eventAggregator;

        public OptimizedResultsViewModelFactory(TabOptimizedResultsSummaryBarViewModel summaryBar,
                                                TabOptimizedResultsNavigationViewModel navigation,
                                                TabOptimizedResultsLayoutBarViewModel layoutBar,
                                                TabOptimizedResultsEdgingLegendViewModel edgingLegend,
                                                TabOptimizedResultsAddInputItemOverlayViewModel addInputItemOverlay,
                                                TabOptimizedResultsReoptimizeOverlayViewModel reoptimizeOverlay,
                                                TabOptimizedResultsBottomNavigationViewModel bottomNavigation,
                                                TabOptimizedResultsRenderArea renderArea,
                                                TabOptimizedResultsOverlayViewModel overlay,
                                                TabOptimizedResultsRenderSideBarViewModel renderSideBar,
                                                TabOptimizedResultsRenderOptimizationSettingsViewModel renderOptimizationSettings,
                                                IEventAggregator eventAggregator)
        {
            _summaryBar = summaryBar;
            _navigation = navigation;
            _layoutBar = layoutBar;
            _edgingLegend = edgingLegend;
            _addInputItemOverlay = addInputItemOverlay;
            _reoptimizeOverlay = reoptimizeOverlay;
            _bottomNavigation = bottomNavigation;
            _renderArea = renderArea;
            _overlay = overlay;
            _renderSideBar = renderSideBar;
            _renderOptimizationSettings = renderOptimizationSettings;
            _eventAggregator = eventAggregator;
        }

        public TabOptimizedResultsViewModel Create()
        {
            return new TabOptimizedResultsViewModel(_summaryBar, _navigation, _layoutBar, _edgingLegend, _addInputItemOverlay,
                _reoptimizeOverlay, _bottomNavigation, _renderArea, _overlay, _renderSideBar, _renderOptimizationSettings, _eventAggregator);
        }
    }
}
