/*
 * Prints a batch of reports. It tracks a usage event, has the file writer build one PDF file for
 * all of them, and opens that file with the program the system associates with it. Any failure in
 * these steps is caught here and shown to the user through the exception handler, so it does not
 * reach the caller.
 */
namespace LorlaLia.Infrastructure.Print
{
    using LorlaLia.Handlers;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Metrics.Interfaces;
    using LorlaLia.Report.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using LorlaLia.Languages.Properties;

    public class PrintCollectionCommand :  IPrintCollectionCommand
    {
        private readonly IProcessFactory _processFactory;
        private readonly IReportFileWriter _reportFileWriter;
        private readonly IExceptionHandler _exceptionHandler;
        private ILorlaLiaAnalytics _analytics;

        public PrintCollectionCommand(IProcessFactory processFactory, IReportFileWriter reportFileWriter, IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics)
        {
            _exceptionHandler = exceptionHandler;
            _analytics = analytics;
            _processFactory = processFactory;
            _reportFileWriter = reportFileWriter;
        }

        public void Execute(IEnumerable<IReportType> reports, string serviceReportFilePath = "")
        {
            var reportList = reports.ToList();
            // An empty batch, or copy counts that add up to zero or less (for example 2 and -2),
            // prints nothing and tracks no event.
            if (HasNoCopies(reportList)) return;
            try
            {
                // Each distinct tracking name becomes a key. Reports that share a tracking name
                // are tracked under a single key.
                var reportDic = reportList.GroupBy(x => x.TrackingName).ToDictionary(g => g.Key, g => "Report");

                _analytics.TrackEvent("Print", reportDic, null);
                var filename = _reportFileWriter.CreateFile(reportList, serviceReportFilePath);
                _processFactory.Start(filename);
            }
            catch (Win32Exception ex)
            {
                // Matches the system error code for a file with no associated program
                // (ERROR_NO_ASSOCIATION), which gets its own message. Any other Win32 error gets
                // the generic message with the system text appended.
                if (ex.NativeErrorCode == 1155)
                {
                    _exceptionHandler.HandleWithCustomMessage(ex, Resources.CanNotOpenReport);
                }
                else
                {
                    _exceptionHandler.HandleWithCustomMessage(
                        ex,
                        Resources.ErrorPrintingReport +
                        ": " +
                        ex.Message);
                }
            }
            catch (Exception ex)
            {
                _exceptionHandler.HandleWithCustomMessage(
                    ex,
                    Resources.ErrorPrintingReport + Environment.NewLine + Resources.Dash +
                    Environment.NewLine + ex.Message);
            }
        }

        private static bool HasNoCopies(IEnumerable<IReportType> reportList)
        {
            return reportList.Sum(report => report.Copies) <= 0;
        }
    }
}
