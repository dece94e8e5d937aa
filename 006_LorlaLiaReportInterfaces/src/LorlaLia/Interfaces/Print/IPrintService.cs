/*
 * Declares entry points for printing labels and reports, singly or in batches, plus one call that
 * takes a report type, output directory and file name and returns a string.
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

        string PrintServiceReport(IReportType reportType, string reportsOutputDirectory, string reportFileName);
    }
}
