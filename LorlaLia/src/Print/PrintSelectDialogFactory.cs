/*
 * Shows the window in which the user picks one report of a category and returns its view model,
 * from which the caller reads the choice once the window has closed.
 */
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports;

namespace LorlaLia.Print
{
    public class PrintSelectDialogFactory : IPrintSelectDialogFactory
    {
        private readonly IReportCategories _reportCategories;

        public PrintSelectDialogFactory(IReportCategories reportCategories)
        {
            _reportCategories = reportCategories;
        }

        public PrintSelectViewModel Show(ReportCategory category, string header, string displayMessage, string lastSelectedReport)
        {
            var printSelectViewModel = new PrintSelectViewModel(_reportCategories, category, header, displayMessage, lastSelectedReport);
            var printSelectView = new PrintSelectView { DataContext = printSelectViewModel };
            printSelectView.ShowDialogModal();
            return printSelectViewModel;
        }
    }
}
