/*
 * Backs the print menu, routing its commands and the PrintReportEvent and PrintLabelEvent
 * subscriptions into two methods that map a PrintReportOption to a result index for the print
 * service. Report commands are enabled only while no add-input-item overlay should be visible and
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
using LorlaLia.InfraStructure.Xaml.Implementations;
using LorlaLia.Dialog.Implementations.OptimizedResults;
using LorlaLia.Interfaces;

namespace LorlaLia.Menu
{
    public class MenuPrintViewModel : ViewModelBase
    {
        private readonly IPrintService _printService;

        public MenuPrintViewModel(IEventAggregator eventAggregator,
                                    IPrintService printService,
                                    OptimizedResultsAddInputItemOverlayViewModel optimizedResultsAddInputItemOverlayViewModel,
                                    OptimizedResultsReoptimizeOverlayViewModel optimizedResultsReoptimizeOverlayViewModel)
        {
            _printService = printService;
            // The overlay view models are kept only so AllowReports can read their current state.
            OptimizedResultsAddInputItemOverlayViewModel = optimizedResultsAddInputItemOverlayViewModel;
            OptimizedResultsReoptimizeOverlayViewModel = optimizedResultsReoptimizeOverlayViewModel;
            FilePrintReportCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Single), arg7 => AllowReports);
            FilePrintReportCombinedCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Combined), arg7 => AllowReports);
            // The label commands pass only Single or Batch, while a PrintLabelEvent publisher can
            // still pass Combined.
            FilePrintLabelCommand = new DelegateCommand<object>(obj => PrintLabel(PrintReportOption.Single), arg8 => true);
            FilePrintBatchReportCommand = new DelegateCommand<object>(obj => PrintReport(PrintReportOption.Batch), arg9 => AllowReports);
            FilePrintBatchLabelCommand = new DelegateCommand<object>(obj => PrintLabel(PrintReportOption.Batch), arg10 => true);
            // Subscribers receive the option from the publisher and go through exactly the same
            // mapping as the menu commands.
            eventAggregator.GetEvent<PrintReportEvent>().Subscribe(PrintReport);
            eventAggregator.GetEvent<PrintLabelEvent>().Subscribe(PrintLabel);
            eventAggregator.GetEvent<RequestUpdateOptimizedOverlayEvent>().Subscribe(x => UpdateAllowReports());
        }

        private OptimizedResultsReoptimizeOverlayViewModel OptimizedResultsReoptimizeOverlayViewModel { get; set; }

        private OptimizedResultsAddInputItemOverlayViewModel OptimizedResultsAddInputItemOverlayViewModel { get; set; }

        public DelegateCommand<object> FilePrintReportCombinedCommand { get; private set; }

        public DelegateCommand<object> FilePrintReportCommand { get; private set; }

        public DelegateCommand<object> FilePrintLabelCommand { get; private set; }

        public DelegateCommand<object> FilePrintBatchReportCommand { get; private set; }

        public DelegateCommand<object> FilePrintBatchLabelCommand { get; private set; }

        public bool AllowReports =>
            !OptimizedResultsAddInputItemOverlayViewModel.ShouldBeVisible &&
            !OptimizedResultsReoptimizeOverlayViewModel.DisplayReoptimizationRequired;

        private void UpdateAllowReports()
        {
            this.OnThePropertyChanged(x => AllowReports);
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
