/*
 * Prints reports and labels from the menus. A single report or label is picked in a selection
 * window and printed through its print command, which remembers it as the last printed one. A
 * batch is picked with copy counts and printed as one document. The result index tells the modes
 * apart: 1 is a batch, any other index one report.
 */
using System.IO;
using System.Linq;
using LorlaLia.Infrastructure.Print;
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Interfaces.Print;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports;

namespace LorlaLia.Print
{
    public class PrintService : IPrintService
    {
        private const int BatchResultIndex = 1;
        private readonly IPrintReportSelectDialogFactory _printReportSelectDialogFactory;
        private readonly IPrintLabelSelectDialogFactory _printLabelSelectDialogFactory;
        private readonly IPrintBatchReportsSelectDialog _printBatchReportsSelectDialog;
        private readonly IPrintBatchLabelsSelectDialog _printBatchLabelsSelectDialog;
        private readonly IReportPrintCommand _reportPrintCommand;
        private readonly ILabelPrintCommand _labelPrintCommand;
        private readonly IPrintCollectionCommand _printCollectionCommand;

        public PrintService(IPrintReportSelectDialogFactory printReportSelectDialogFactory,
            IPrintLabelSelectDialogFactory printLabelSelectDialogFactory,
            IPrintBatchReportsSelectDialog printBatchReportsSelectDialog,
            IPrintBatchLabelsSelectDialog printBatchLabelsSelectDialog,
            IReportPrintCommand reportPrintCommand,
            ILabelPrintCommand labelPrintCommand,
            IPrintCollectionCommand printCollectionCommand)
        {
            _printReportSelectDialogFactory = printReportSelectDialogFactory;
            _printLabelSelectDialogFactory = printLabelSelectDialogFactory;
            _printBatchReportsSelectDialog = printBatchReportsSelectDialog;
            _printBatchLabelsSelectDialog = printBatchLabelsSelectDialog;
            _reportPrintCommand = reportPrintCommand;
            _labelPrintCommand = labelPrintCommand;
            _printCollectionCommand = printCollectionCommand;
        }

        public void PrintReport(int resultIndex)
        {
            if (resultIndex == BatchResultIndex)
                PrintBatchReports();
            else
                PrintSingleReport();
        }

        public void PrintLabel(int resultIndex)
        {
            if (resultIndex == BatchResultIndex)
                PrintBatchLabels();
            else
                PrintSingleLabel();
        }

        public void PrintSingleReport()
        {
            var selection = _printReportSelectDialogFactory.Show();
            if (selection.DialogResult)
                _reportPrintCommand.Execute(selection.SelectedReport);
        }

        public void PrintSingleLabel()
        {
            var selection = _printLabelSelectDialogFactory.Show();
            if (selection.DialogResult)
                _labelPrintCommand.Execute(selection.SelectedReport);
        }

        public void PrintBatchReports()
        {
            PrintBatch(_printBatchReportsSelectDialog.Show());
        }

        public void PrintBatchLabels()
        {
            PrintBatch(_printBatchLabelsSelectDialog.Show());
        }

        /// <summary>
        /// Writes the report to the given folder and file without asking, and returns its path.
        /// </summary>
        public string PrintServiceReport(IReportType reportType, string reportsOutputDirectory, string reportFileName)
        {
            var reportFilePath = Path.Combine(reportsOutputDirectory, reportFileName);
            _reportPrintCommand.Execute(reportType, reportFilePath);
            return reportFilePath;
        }

        private void PrintBatch(PrintBatchSelectViewModel selection)
        {
            if (selection.DialogResult)
                _printCollectionCommand.Execute(selection.VisisbleReports.Where(x => x.Copies > 0));
        }
    }
}
