/*
 * Holds the overlay and contents view models for the summarized results tab, both received through
 * the constructor, so a view can bind to both from one data context; both properties have public
 * setters and can be replaced after construction.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.SummarizedResults
{
    public class TabSummarizedResultsViewModel : ViewModelBase
    {
        public TabSummarizedResultsViewModel(TabSummarizedResultsOverlayViewModel tabSummarizedResultsOverlayViewModel,
            TabSummarizedResultsContentsViewModel tabSummarizedResultsContentsViewModel)
        {
            TabSummarizedResultsOverlayViewModel = tabSummarizedResultsOverlayViewModel;
            TabSummarizedResultsContentsViewModel = tabSummarizedResultsContentsViewModel;
        }

        public TabSummarizedResultsOverlayViewModel TabSummarizedResultsOverlayViewModel { get; set; }
        public TabSummarizedResultsContentsViewModel TabSummarizedResultsContentsViewModel { get; set; }
    }
}
