/*
 * Declares entry points for printing labels and reports, singly or in batches, the menu's entry
 * points that take a result index, plus one call that takes a report type, output directory and
 * file name and returns a string.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Interfaces.Print
{
    public interface IPrintService
    {
        void PrintSingleLabel();

        void PrintSingleReport();

        void PrintBatchLabels();

        void PrintBatchReports();

        void PrintReport(int resultIndex);

        void PrintLabel(int resultIndex);

        string PrintServiceReport(IReportType reportType, string reportsOutputDirectory, string reportFileName);
    }
}
