/*
 * Backs the print menu, routing its commands and the print event subscriptions into two methods
 * that map a PrintReportOption to a result index for the print service. Report commands are enabled only while no add-input-item overlay should be visible and
 * no re-optimisation is required; label commands are always enabled.
 * RequestUpdateOptimizedOverlayEvent triggers a change notification for AllowReports so bindings
 * read it again.
 */
using System;
using System.Linq;
using LorlaLia.EventAggregation;
using LorlaLia.Report.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.OptimizedResults;
using LorlaLia.Interfaces.Print;

namespace LorlaLia.Menu
{
    public class MenuPrintViewModel : ViewModelBase
    {
        private readonly IPrintService _printService;

        public MenuPrintViewModel(IEventAggregator eventAggregator,
                                    IPrintService printService,
                                    TabOptimizedResultsAddInputItemOverlayViewModel optimizedResultsAddInputItemOverlayViewModel,
                                    TabOptimizedResultsReoptimizeOverlayViewModel optimizedResultsReoptimizeOverlayViewModel)
        {
            _printService = printService;
            // The overlay view models are kept only so AllowReports can read their current state.
            OptimizedResultsAddInputItemOverlayViewModel = optimizedResultsAddInputItemOverlayViewModel;
            OptimizedResultsReoptimizeOverlayViewModel = optimizedResultsReoptimizeOverlayViewModel;
            FilePrintReportCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Single), arg => AllowReports);
            FilePrintReportCombinedCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Combined), arg => AllowReports);
            // The label commands pass only Single or Batch.
            FilePrintLabelCommand = new DelegateCommand<object>(obj => PrintLabel(PrintReportOption.Single), arg => true);
            FilePrintBatchReportCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Batch), arg => AllowReports);
            FilePrintBatchLabelCommand = new DelegateCommand<object>(obj => PrintLabel(PrintReportOption.Batch), arg => true);
            // The results tab publishes these for its current layout, so they print as Single, and
            // its batch events as Batch, through the same mapping as the menu commands.
            eventAggregator.GetEvent<PrintReportEvent>().Subscribe(x => PrintReport(PrintReportOption.Single));
            eventAggregator.GetEvent<PrintLabelEvent>().Subscribe(x => PrintLabel(PrintReportOption.Single));
            eventAggregator.GetEvent<PrintBatchReportEvent>().Subscribe(x => PrintReport(PrintReportOption.Batch));
            eventAggregator.GetEvent<PrintBatchLabelEvent>().Subscribe(x => PrintLabel(PrintReportOption.Batch));
            eventAggregator.GetEvent<RequestUpdateOptimizedOverlayEvent>().Subscribe(x => UpdateAllowReports());
        }

        private TabOptimizedResultsReoptimizeOverlayViewModel OptimizedResultsReoptimizeOverlayViewModel { get; set; }

        private TabOptimizedResultsAddInputItemOverlayViewModel OptimizedResultsAddInputItemOverlayViewModel { get; set; }

        public DelegateCommand<object> FilePrintReportCombinedCommand { get; private set; }

        public DelegateCommand<object> FilePrintReportCommand { get; private set; }

        public DelegateCommand<object> FilePrintLabelCommand { get; private set; }

        public DelegateCommand<object> FilePrintBatchReportCommand { get; private set; }

        public DelegateCommand<object> FilePrintBatchLabelCommand { get; private set; }

        public bool AllowReports =>
            !OptimizedResultsAddInputItemOverlayViewModel.DisplayMoreInputPiecesRequired &&
            !OptimizedResultsReoptimizeOverlayViewModel.DisplayReoptimizationRequired;

        private void UpdateAllowReports()
        {
            this.OnThePropertyChanged(x => AllowReports);
            FilePrintReportCommand.RaiseCanExecuteChanged();
            FilePrintReportCombinedCommand.RaiseCanExecuteChanged();
            FilePrintBatchReportCommand.RaiseCanExecuteChanged();
        }

        private void PrintReport(PrintReportOption option)
        {
            // Combined leaves -1, Single gives 0, and any other option, such as Batch, gives 1; so
            // FilePrintBatchReportCommand ends in PrintReport(1).
            int resultIndex = -1;
            if (option != PrintReportOption.Combined)
            {
                resultIndex = option == PrintReportOption.Single ? 0 : 1;
            }
            _printService.PrintReport(resultIndex);
        }

        private void PrintLabel(PrintReportOption option)
        {
            // Same mapping as PrintReport, handed to PrintLabel: Single gives 0, Batch gives 1,
            // Combined gives -1.
            int resultIndex = -1;
            if (option != PrintReportOption.Combined)
            {
                resultIndex = option == PrintReportOption.Single ? 0 : 1;
            }
            _printService.PrintLabel(resultIndex);
        }
    }
}
