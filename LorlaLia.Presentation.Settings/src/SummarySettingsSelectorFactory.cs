/*
 * Opens the summary settings window. Each ShowDialog call builds a fresh view model from the
 * shared summary settings and event aggregator, so this class carries no dialog state from one
 * opening to the next.
 */
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Presentation.Settings
{
    public class SummarySettingsSelectorFactory
    {
        private readonly ISettingsSummary _settingsSummary;
        private readonly IEventAggregator _eventAggregator;

        public SummarySettingsSelectorFactory(ISettingsSummary settingsSummary, IEventAggregator eventAggregator)
        {
            _settingsSummary = settingsSummary;
            _eventAggregator = eventAggregator;
        }

        public void ShowDialog()
        {
            SummarySettingsSelectorViewModel viewModel = new SummarySettingsSelectorViewModel(_settingsSummary, _eventAggregator);
            SummarySettingsSelectorView window = new SummarySettingsSelectorView { DataContext = viewModel };
            window.ShowDialogModal();
        }
    }
}
