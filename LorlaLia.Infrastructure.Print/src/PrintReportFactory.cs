/*
 * Collects several reports into one in-memory PDF. Calls must come in this order: Initialize makes
 * a fresh document and writer, RunReport adds a report and may be called any number of times,
 * RunFinalize closes the document and returns the bytes, and Close releases everything so
 * Initialize can start again. One page-event handler is shared by all of this and pointed at each
 * report as it runs.
 */
namespace LorlaLia.Infrastructure.Print
{
    using System;
    using System.IO;
    using global::LorlaLia.Interfaces;
    using global::LorlaLia.Languages.Properties;
    using global::LorlaLia.Report.Interfaces;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    public class PrintReportFactory : IPrintReportFactory, IDisposable
    {
        private readonly ItextSharpPageEvents _pageEventsHandler;
        private MemoryStream _memoryStream;
        private Document _document;
        private PdfWriter _writer;
        private bool _finalized;

        public PrintReportFactory(IBaseFontFactory baseFontFactory)
        {
            // Starts with no report. RunReport fills these in before any page is produced.
            _pageEventsHandler = new ItextSharpPageEvents(null, null, true, baseFontFactory);
        }

        public void Initialize()
        {
            _memoryStream = new MemoryStream();
            _document = new Document();
            _finalized = false;
            _writer = PdfWriter.GetInstance(_document, _memoryStream);
            _writer.PageEvent = _pageEventsHandler;
        }

        public void RunReport(IReport report)
        {
            if (_finalized)
            {
                throw new Exception(Resources.CantRunAnyMoreReportsAfterFinalizeHasBeenRun);
            }

            // The page events read these values while the report writes its pages, so they must be
            // set before Generate.
            _pageEventsHandler.Report = report;
            _pageEventsHandler.ReportSettings = report.Settings;
            _pageEventsHandler.IsAvailable = report.IsAvailable;

            report.Generate(_document, _writer);
        }

        public MemoryStream RunFinalize()
        {
            if (_finalized)
            {
                throw new Exception(Resources.ReportsHaveAlreadyBeenFinalized);
            }

            // A new document is not open, so finalizing straight after Initialize throws.
            if (!_document.IsOpen())
            {
                throw new Exception(Resources.CantFinalizeBecauseNoReportsHaveBeenRun);
            }
            _finalized = true;
            if (_document.IsOpen())
            {
                _document.Close();
            }
            
            // ToArray copies the bytes even if the memory stream has already been closed, so the
            // caller gets a fresh stream it can read.
            return new MemoryStream(_memoryStream.ToArray());
        }

        public void Close()
        {
            _memoryStream.Close();
            _document.Close();
            _writer.Close();
            _finalized = false;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _memoryStream?.Dispose();
                _document?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
