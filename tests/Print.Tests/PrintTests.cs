using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Infrastructure.Tests;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Print;
using LorlaLia.Report;
using LorlaLia.Report.FontFactories;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports.JobNotesReport;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces.Entity;
using Xunit;

namespace Print.Tests
{
    /// <summary>
    /// The print pipeline as the program joins it: the report and label print commands over the print
    /// and collection commands, the file writer, the PDF factory with its page events and the path
    /// generator, writing into a reports folder of its own.
    /// </summary>
    public class PrintTests : IDisposable
    {
        private readonly string _reportsFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Fake<ISettingsMiscWrapper> _settings = new Fake<ISettingsMiscWrapper>();
        private readonly Fake<ILorlaLiaAnalytics> _analytics = new Fake<ILorlaLiaAnalytics>();
        private readonly Fake<IExceptionHandler> _exceptionHandler = new Fake<IExceptionHandler>();
        private readonly PrintReportFactory _pdfFactory;
        private readonly PrintCollectionCommand _printCollectionCommand;
        private readonly ReportPrintCommand _reportPrintCommand;
        private readonly LabelPrintCommand _labelPrintCommand;
        private readonly ReportPathGenerator _pathGenerator;

        /// <summary>
        /// The notes report loads from the Reports folder, where the plug-in finder finds it.
        /// </summary>
        static PrintTests()
        {
            PresentationCoreShim.Install();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => args.Name.StartsWith("LorlaLia.Reports.")
                ? Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(typeof(PrintTests).Assembly.Location), "Reports", new AssemblyName(args.Name).Name + ".dll"))
                : null;
        }

        public PrintTests()
        {
            var fileSystem = new LorlaLiaFileSystem();
            var baseFont = new LorlaLiaReportBaseFont();
            _pdfFactory = new PrintReportFactory(new BaseFontFactory(new ArialFontFactory(fileSystem, baseFont), new Code2000FontFactory(fileSystem, baseFont)));
            _pathGenerator = new ReportPathGenerator(new Fake<ILorlaLiaEnvironment>().On("ApplicationReportsPath", _reportsFolder).Object);
            var fileWriter = new ReportFileWriter(_pdfFactory, _pathGenerator, fileSystem, new DirectoryServices(fileSystem));
            _printCollectionCommand = new PrintCollectionCommand(new ProcessFactory(), fileWriter, _exceptionHandler.Object, _analytics.Object);
            var printCommand = new PrintCommand(_printCollectionCommand);
            _reportPrintCommand = new ReportPrintCommand(_settings.Object, printCommand);
            _labelPrintCommand = new LabelPrintCommand(_settings.Object, printCommand);
        }

        /// <summary>
        /// Every report plug-in, made as the plug-in finder makes it, is named from the hidden language
        /// table, so printing one stops when the print command reads the name to remember it.
        /// </summary>
        [Fact]
        public void PrintReport_OfAPlugin_StopsAtItsHiddenName()
        {
            AssertStopsAtHiddenText(() => _reportPrintCommand.Execute(new NotesReport(Details())));

            Assert.Empty(_settings.Calls);
            Assert.Empty(_analytics.Calls);
        }

        /// <summary>
        /// A report and a label are remembered as the last printed, printed once each and tracked; the
        /// file writer then stops at the hidden quote name it sorts the batch by.
        /// </summary>
        [Fact]
        public void PrintReportAndLabel_RememberAndTrackTheOneCopyPrinted_ThenStopAtTheHiddenQuoteNameInTheFileWriter()
        {
            var report = ReportType("Cutting list", "CuttingList", new TextReport("Cuts"), 3);
            var label = ReportType("Labels", "LabelReport", new TextReport("Label"), 0);

            AssertStopsAtHiddenText(() => _reportPrintCommand.Execute(report));
            AssertStopsAtHiddenText(() => _labelPrintCommand.Execute(label));

            Assert.Equal("Cutting list", _settings.Object.LastPrintedReport);
            Assert.Equal("Labels", _settings.Object.LastPrintedLabel);
            Assert.Equal(new[] { 1, 1 }, new[] { report.Copies, label.Copies });
            Assert.Equal(new[] { "CuttingList", "LabelReport" }, TrackedPrints().Select(tracked => tracked.Single().Key));
            Assert.Empty(_exceptionHandler.Calls);
            Assert.False(Directory.Exists(_reportsFolder));
        }

        [Fact]
        public void PrintBatch_TracksEveryReportOfTheBatch_ThenStopsAtTheHiddenQuoteNameInTheFileWriter()
        {
            var reports = new[] { ReportType("Cutting list", "CuttingList", new TextReport("Cuts"), 2), ReportType("Notes", "JobNotesReport", new TextReport("Notes"), 1) };

            AssertStopsAtHiddenText(() => _printCollectionCommand.Execute(reports));

            Assert.Equal(new Dictionary<string, string> { { "CuttingList", "Report" }, { "JobNotesReport", "Report" } }, TrackedPrints().Single());
            Assert.False(Directory.Exists(_reportsFolder));
        }

        [Fact]
        public void PrintBatch_OfReportsSharingATrackingName_TracksThatNameOnce_ThenStopsAtTheHiddenQuoteNameInTheFileWriter()
        {
            var reports = new[] { ReportType("Labels", "LabelReport", new TextReport("First"), 1), ReportType("Labels", "LabelReport", new TextReport("Second"), 1) };

            AssertStopsAtHiddenText(() => _printCollectionCommand.Execute(reports));

            Assert.Equal(new Dictionary<string, string> { { "LabelReport", "Report" } }, TrackedPrints().Single());
        }

        /// <summary>
        /// The step after the file writer's sorting: the reports of a batch go into one PDF, each page
        /// with its report's footer unless the report's settings turn it off; once closed the factory
        /// starts a fresh PDF.
        /// </summary>
        [Fact]
        public void PdfFactory_WritesABatchIntoOnePdf_WithTheFooterWhereTheReportShowsIt_AndStartsAfreshAfterClose()
        {
            var withoutFooter = new TextReport("Alone");
            withoutFooter.Settings.ShowFooter = false;

            var batch = WritePdf(new TextReport("First"), new TextReport("Second"));
            var single = WritePdf(withoutFooter);

            Assert.Equal(new[] { "First Page footer", "Second Page footer" }, Pages(batch));
            Assert.Equal(new[] { "Alone" }, Pages(single));
        }

        [Fact]
        public void PdfFactory_StopsAtTheHiddenWatermarkText_ForAReportNotAvailableInThisEdition()
        {
            var proOnly = new TextReport("Pro only") { IsAvailable = false };
            _pdfFactory.Initialize();

            AssertStopsAtHiddenText(() => _pdfFactory.RunReport(proOnly));
        }

        /// <summary>
        /// Finalizing before any report has run, or running a report after finalizing, is refused with
        /// a message from the hidden table.
        /// </summary>
        [Fact]
        public void PdfFactory_RefusesToFinalizeAnEmptyPdf_OrToRunAReportAfterFinalize()
        {
            _pdfFactory.Initialize();
            AssertStopsAtHiddenText(() => _pdfFactory.RunFinalize());

            _pdfFactory.RunReport(new TextReport("Once"));
            _pdfFactory.RunFinalize();
            AssertStopsAtHiddenText(() => _pdfFactory.RunReport(new TextReport("Twice")));
        }

        /// <summary>
        /// No report chosen (the empty report) and a batch with no copies print nothing and track nothing.
        /// </summary>
        [Fact]
        public void NothingIsPrinted_ForTheEmptyReport_OrABatchWithoutCopies()
        {
            _reportPrintCommand.Execute(new NullReport { Name = "None" });
            _labelPrintCommand.Execute(new NullReport { Name = "None" });
            _printCollectionCommand.Execute(new IReportType[0]);
            _printCollectionCommand.Execute(new[] { ReportType("A", "A", null, 2), ReportType("B", "B", null, -2) });

            Assert.Empty(_settings.Calls);
            Assert.Empty(_analytics.Calls);
        }

        [Fact]
        public void PathGenerator_NamesEachPdfAfterTheReportAndANewGuid_InTheReportsFolder()
        {
            var first = _pathGenerator.GenerateFilenameWithPath("Cuts");
            var second = _pathGenerator.GenerateFilenameWithPath("Cuts");

            Assert.Equal(_reportsFolder, Path.GetDirectoryName(first));
            Assert.Matches("^Cuts[0-9a-f]{8}-[0-9a-f]{4}-[0-9a-f]{4}-[0-9a-f]{4}-[0-9a-f]{12}\\.pdf$", Path.GetFileName(first));
            Assert.NotEqual(first, second);
        }

        public void Dispose()
        {
            if (Directory.Exists(_reportsFolder)) Directory.Delete(_reportsFolder, true);
        }

        private IEnumerable<IDictionary<string, string>> TrackedPrints()
        {
            return _analytics.CallsTo("TrackEvent").Where(args => (string)args[0] == "Print").Select(args => (IDictionary<string, string>)args[1]);
        }

        private PdfReader WritePdf(params IReport[] reports)
        {
            _pdfFactory.Initialize();
            foreach (var report in reports)
            {
                _pdfFactory.RunReport(report);
            }

            var pdf = _pdfFactory.RunFinalize();
            _pdfFactory.Close();
            return new PdfReader(pdf);
        }

        /// <summary>
        /// The text shown on each page.
        /// </summary>
        private static IEnumerable<string> Pages(PdfReader reader)
        {
            return Enumerable.Range(1, reader.NumberOfPages).Select(page => Reports.Tests.ReportPdf.Text(reader, page));
        }

        private static void AssertStopsAtHiddenText(Action action)
        {
            var stop = Assert.Throws<TypeInitializationException>(action);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        private static IReportType ReportType(string name, string trackingName, IReport report, int copies)
        {
            var reportType = new Fake<IReportType>().On("Name", name).On("TrackingName", trackingName).On("Report", report).Object;
            reportType.Copies = copies;
            return reportType;
        }

        /// <summary>
        /// The report details the program hands each plug-in: the page factories the plug-ins set their
        /// pages up with, a fake of every other service, as the plug-ins only keep them until they write.
        /// </summary>
        private static IReportDetails Details()
        {
            var details = new Fake<IReportDetails>().On("PageMarginFactory", new PageMarginFactory()).On("PageSizeFactory", new PageSizeFactory());
            foreach (var property in typeof(IReportDetails).GetProperties().Where(property => property.PropertyType.IsInterface && !property.Name.StartsWith("Page")))
            {
                var fake = Activator.CreateInstance(typeof(Fake<>).MakeGenericType(property.PropertyType));
                details.On(property.Name, fake.GetType().GetProperty("Object").GetValue(fake));
            }

            return details.Object;
        }

        /// <summary>
        /// A report as the plug-ins write one, on the report base: one line of text, and the footer the
        /// footer builder gives.
        /// </summary>
        private class TextReport : Report
        {
            private readonly string _text;

            public TextReport(string text)
                : base(new PageMarginFactory(), new PageSizeFactory(), new ReportHeaderSectionBuilder(), FooterBuilder())
            {
                _text = text;
            }

            protected override void GenerateContents(Document document, PdfWriter writer)
            {
                document.Add(new Paragraph(_text));
            }

            private static IReportSectionFooterBuilder FooterBuilder()
            {
                var footer = new PdfPTable(1) { TotalWidth = 300 };
                footer.AddCell(new Phrase("Page footer"));
                return new Fake<IReportSectionFooterBuilder>().On("Build", new ReportSection { Table = footer, Height = footer.TotalHeight }).Object;
            }
        }
    }
}
