/*
 * Builds the PDF file for a batch of reports and returns its path. It moves a quote and then an
 * invoice to the end of the list and picks a file name. It then runs each report once per copy
 * through the report factory and writes the finished bytes to disk. The factory's Initialize,
 * RunReport, RunFinalize and Close are called here in the order the factory requires.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
    public class ReportFileWriter : IReportFileWriter
    {
        private readonly IPrintReportFactory _printReportFactory;
        private readonly IReportPathGenerator _reportPathGenerator;
        private readonly ILorlaLiaFileSystem _lorlaliaFileSystem;
        private readonly IDirectoryServices _directoryServices;

        public ReportFileWriter(IPrintReportFactory printReportFactory, IReportPathGenerator reportPathGenerator, ILorlaLiaFileSystem lorlaliaFileSystem, IDirectoryServices directoryServices)
        {
            _printReportFactory = printReportFactory;
            _reportPathGenerator = reportPathGenerator;
            _lorlaliaFileSystem = lorlaliaFileSystem;
            _directoryServices = directoryServices;
        }

        public string CreateFile(IEnumerable<IReportType> reportsToGenerate, string reportFilePath)
        {
            var reportsWithQuoteLast = SwapReportWithLast(reportsToGenerate, Resources.Quote);
            var reportsWithInvoiceLast = SwapReportWithLast(reportsWithQuoteLast, Resources.Invoice);
            // Unless a path is passed in, the file name comes from the first report's name after
            // it is stripped of invalid file-name characters. With no reports, that name is empty.
            var firstReportName = reportsWithInvoiceLast.Any() ? reportsWithInvoiceLast.First().Name : "";
            var filename = string.IsNullOrEmpty(reportFilePath) ? _reportPathGenerator.GenerateFilenameWithPath(GenerateSafeFileName(firstReportName)) : reportFilePath;

            _printReportFactory.Initialize();

            foreach (var report in reportsWithInvoiceLast)
            {
                // A report whose Copies is zero or less is never run.
                for (int i = 0; i < report.Copies; i++)
                {
                    _printReportFactory.RunReport(report.Report);
                }
            }

            _directoryServices.EnsureDirectoryExists(_lorlaliaFileSystem.GetDirectoryName(filename));
            // FileMode.Create replaces any existing file at that path.
            var fileStream = _lorlaliaFileSystem.GetFileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None);

            _printReportFactory.RunFinalize().WriteTo(fileStream);
            _printReportFactory.Close();

            fileStream.Close();

            return filename;
        }

        private static string GenerateSafeFileName(string invalidFileName)
        {
            return Path.GetInvalidFileNameChars().Aggregate(invalidFileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        /// <summary>
        /// Swaps the first report named reportName with the last report and keeps every report. For
        /// [Quote, Label, Invoice], the quote pass gives [Invoice, Label, Quote], and the invoice
        /// pass then gives [Quote, Label, Invoice].
        /// </summary>
        private List<IReportType> SwapReportWithLast(IEnumerable<IReportType> reportsToGenerate, string reportName)
        {
            var generatedReports = reportsToGenerate.ToList();
            if (reportsToGenerate.Any(x => x.Name == reportName))
            {
                var index = generatedReports.FindIndex(x => x.Name == reportName);
                var temp = generatedReports[index];
                generatedReports[index] = generatedReports[reportsToGenerate.Count() - 1];
                generatedReports[reportsToGenerate.Count() - 1] = temp;
            }
            return generatedReports;
        }
    }
}
