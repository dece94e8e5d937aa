/*
 * Holds the cost summary of the job's last optimization for the summarized results tab. It starts
 * empty, is built again from every new set of optimizer results and emptied when the results are
 * cleared. A request to export the summary as CSV writes its current items.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Invoices.Export;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.SummarizedResults
{
    public class TabSummarizedResultsContentsViewModel : ViewModelBase
    {
        private readonly IResultsSummaryFactory _resultsSummaryFactory;
        private readonly IExportInvoiceToCsv _exportInvoiceToCsv;
        private IResultsSummary _summary;

        public TabSummarizedResultsContentsViewModel(IEventAggregator eventAggregator,
            IResultsSummaryFactory resultsSummaryFactory, IExportInvoiceToCsv exportInvoiceToCsv)
        {
            _resultsSummaryFactory = resultsSummaryFactory;
            _exportInvoiceToCsv = exportInvoiceToCsv;
            Summary = resultsSummaryFactory.GenerateClearedSummarizedResults();
            eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Subscribe(OnOptimizerResultsChanged);
            eventAggregator.GetEvent<NotifyOptimizationResultsClear>()
                .Subscribe(x => Summary = _resultsSummaryFactory.GenerateClearedSummarizedResults());
            eventAggregator.GetEvent<RequestExportCsvSummaryEvent>().Subscribe(x => ExportCsv());
        }

        public IResultsSummary Summary
        {
            get { return _summary; }
            private set
            {
                _summary = value;
                OnPropertyChanged(nameof(Summary));
                OnPropertyChanged(nameof(SummaryItems));
            }
        }

        public IEnumerable<IResultsSummaryItem> SummaryItems => Summary.SummaryItems.GetItems();

        private void OnOptimizerResultsChanged(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            Summary = _resultsSummaryFactory.GenerateSummarizedResults(processedJobResultsHolder);
        }

        private void ExportCsv()
        {
            _exportInvoiceToCsv.ResourcesExportCsv(SummaryItems);
        }
    }
}
