/*
 * Collects one or more reports into a single PDF held in memory, using iTextSharp. The constructor
 * ties one Document to one PdfWriter over a MemoryStream and attaches a PdfHandler for page
 * events. Each RunReport call passes the document to the report and makes it the handler's current
 * report. RunFinalize must follow at least one report; after it runs, no further reports can be
 * added.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace LorlaLia.Reporting
{
    public class PrintFactory
    {
        PdfHandler _handler;
        MemoryStream _memoryStream;
        Document _document;
        PdfWriter _writer;

        private bool _isFinalized;

        public PrintFactory()
        {
            _handler = new PdfHandler(null);
            _memoryStream = new System.IO.MemoryStream();
            _document = new Document();
            _isFinalized = false;

            _writer = PdfWriter.GetInstance(_document, _memoryStream);
            _writer.PageEvent = _handler;
        }

        public void RunReport(ReportBase report)
        {
            if (_isFinalized)
                throw new Exception(LorlaLia.Properties.Resources.CantRunAnyMoreReportsAfterFinalizeHasBeenRun);

            report.StartDocument(_document, _writer);
            _handler.CurrentReport = report;
            report.SetupFirstPage(_document, _writer);
        }

        public MemoryStream RunFinalize()
        {
            if (_isFinalized)
                throw new Exception(LorlaLia.Properties.Resources.ReportsHaveAlreadyBeenFinalized);

            // A document that is not open has nothing to close, so finalizing fails before any
            // state changes.
            if (!_document.IsOpen())
                throw new Exception(LorlaLia.Properties.Resources.CantFinalizeBecauseNoReportsHaveBeenRun);

            _isFinalized = true;

            if (_document.IsOpen())
            {
                _document.Close();
            }

            // ToArray copies the bytes and works even after the stream is closed, so the caller
            // gets its own readable stream.
            return new MemoryStream(_memoryStream.ToArray());
        }

        public byte[] GetFinalizedData()
        {
            if (!_isFinalized)
                throw new Exception(LorlaLia.Properties.Resources.ReportsNeedToBeFinalizedFirst);

            return _memoryStream.ToArray();
        }
    }
}
