/*
 * Hands the main window the view model of its summarized results tab.
 */
namespace LorlaLia.SummarizedResults
{
    public class SummarizedResultsViewModelFactory
    {
        private readonly TabSummarizedResultsOverlayViewModel _tabSummarizedResultsOverlayViewModel;
        private readonly TabSummarizedResultsContentsViewModel _tabSummarizedResultsContentsViewModel;

        public SummarizedResultsViewModelFactory(TabSummarizedResultsOverlayViewModel tabSummarizedResultsOverlayViewModel,
            TabSummarizedResultsContentsViewModel tabSummarizedResultsContentsViewModel)
        {
            _tabSummarizedResultsOverlayViewModel = tabSummarizedResultsOverlayViewModel;
            _tabSummarizedResultsContentsViewModel = tabSummarizedResultsContentsViewModel;
        }

        public TabSummarizedResultsViewModel Create()
        {
            return new TabSummarizedResultsViewModel(_tabSummarizedResultsOverlayViewModel, _tabSummarizedResultsContentsViewModel);
        }
    }
}
