/*
 * Backs the window in which the user picks one report or label to print. The list holds the
 * available reports of one category, the last printed one starts selected, and Select stays
 * disabled until a report is chosen. Select sets DialogResult before closing; Cancel only closes.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Report.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Reports
{
    public class PrintSelectViewModel : DialogViewModelBase
    {
        private IReportType _selectedReport;

        public PrintSelectViewModel(IReportCategories reportCategories, ReportCategory category, string header,
            string displayMessage, string lastSelectedReport)
        {
            PrintHeader = header;
            PrintMessage = displayMessage;
            VisisbleReports = reportCategories.GetAvailableReports()
                .Where(x => x.Category == category && x.IsAvailable).ToList();
            SelectCommand = new DelegateCommand<object>(o => DialogOk(), o => SelectedReport != null);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel());
            SelectedReport = VisisbleReports.FirstOrDefault(x => x.Name == lastSelectedReport);
        }

        public DelegateCommand<object> SelectCommand { get; }
        public DelegateCommand<object> CancelCommand { get; }
        public string PrintHeader { get; }
        public string PrintMessage { get; }
        public List<IReportType> VisisbleReports { get; }

        public IReportType SelectedReport
        {
            get { return _selectedReport; }
            set
            {
                _selectedReport = value;
                OnPropertyChanged(nameof(SelectedReport));
                SelectCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
