/*
 * Prints one report by wrapping it in a single-item list and passing that to the collection
 * command.
 */
namespace LorlaLia.Infrastructure.Print
{
    using LorlaLia.Report.Interfaces;
    using System.Collections.Generic;

    public class PrintCommand : IPrintCommand
    {
        private readonly IPrintCollectionCommand _printCollectionCommand;

        public PrintCommand(IPrintCollectionCommand printCollectionCommand)
        {
            _printCollectionCommand = printCollectionCommand;
        }

        public void Execute(IReportType report, string serviceReportFilePath = "")
        {
            var reportCollection = GenerateReportCollection(report);
            _printCollectionCommand.Execute(reportCollection, serviceReportFilePath);
        }

        /// <summary>
        /// Sets Copies to 1 on the caller's own report object. Any copy count it had is
        /// overwritten, so exactly one copy is printed.
        /// </summary>
        private static IEnumerable<IReportType> GenerateReportCollection(IReportType report)
        {
            var reportList = new List<IReportType>();
            report.Copies = 1;
            reportList.Add(report);
            return reportList;
        }
    }
}
