/*
 * Groups the layout bar and edging legend view models so the side bar view can bind to both
 * through two read-only properties. Both are injected once and never replaced, so no change
 * notification is raised for them.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsRenderSideBarViewModel : ViewModelBase
    {
        private readonly TabOptimizedResultsLayoutBarViewModel tabOptimizedResultsLayoutBarViewModel;
        private readonly TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel;

        /// <summary>
        /// Neither argument is checked for null, so a null value is passed straight on to the
        /// bindings.
        /// </summary>
        public TabOptimizedResultsRenderSideBarViewModel(TabOptimizedResultsLayoutBarViewModel tabOptimizedResultsLayoutBarViewModel, TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel)
        {
            this.tabOptimizedResultsLayoutBarViewModel = tabOptimizedResultsLayoutBarViewModel;
            this.tabOptimizedResultsEdgingLegendViewModel = tabOptimizedResultsEdgingLegendViewModel;
        }

        public TabOptimizedResultsLayoutBarViewModel TabOptimizedResultsLayoutBarViewModel { get { return tabOptimizedResultsLayoutBarViewModel; } }

        public TabOptimizedResultsEdgingLegendViewModel TabOptimizedResultsEdgingLegendViewModel {get { return tabOptimizedResultsEdgingLegendViewModel; }}
    }
}
