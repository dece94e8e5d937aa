using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Infrastructure.Tests;
using LorlaLia.FileSystem;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.FontFactories;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The rules every report plug-in rests on, through the report base and its page, section, table and
    /// font classes, each written to a real PDF and read back.
    /// </summary>
    public class ReportTests : IDisposable
    {
        private readonly ReportPdf _pdf = new ReportPdf();
        private readonly BaseFont _helvetica = new LorlaLiaReportBaseFont().Create(BaseFont.HELVETICA, BaseFont.WINANSI, false);
        private readonly Fake<IReportSectionFooterBuilder> _footerBuilder = new Fake<IReportSectionFooterBuilder>();

        public ReportTests()
        {
            var footer = new PdfPTable(1) { TotalWidth = 300 };
            footer.AddCell(new Phrase("Page footer"));
            _footerBuilder.On("Build", new ReportSection { Table = footer, Height = footer.TotalHeight });
        }

        [Theory]
        [InlineData("CreateA4", 595f, 842f)]
        [InlineData("Create60x40Label", 113.38f, 170f)]
        [InlineData("Create100x50Label", 140f, 280f)]
        public void Report_WritesItsContentsOnThePageSizeItChose(string pageSize, float width, float height)
        {
            var report = NewReport("Cutting list");
            report.Settings.PageSize = (IPageSize)typeof(PageSizeFactory).GetMethod(pageSize).Invoke(new PageSizeFactory(), null);

            var reader = _pdf.Write(report.Generate);

            Assert.Equal(1, reader.NumberOfPages);
            Assert.Equal(width, reader.GetPageSizeWithRotation(1).Width, 2);
            Assert.Equal(height, reader.GetPageSizeWithRotation(1).Height, 2);
            Assert.Equal("Cutting list", ReportPdf.Text(reader, 1));
        }

        [Fact]
        public void Report_TurnsThePageForLandscape()
        {
            var report = NewReport("Layout");
            report.Settings.Orientation = PageOrientation.Landscape;

            var page = _pdf.Write(report.Generate).GetPageSizeWithRotation(1);

            Assert.Equal(842f, page.Width, 2);
            Assert.Equal(595f, page.Height, 2);
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 1)]
        public void Report_SharesThePageOfThePreviousReportUnlessItStartsOnANewPage(bool startOnNewPage, int pages)
        {
            var first = NewReport("First");
            var second = NewReport("Second");
            second.Settings.StartOnNewPage = startOnNewPage;

            var reader = _pdf.Write((document, writer) =>
            {
                first.Generate(document, writer);
                second.Generate(document, writer);
            });

            Assert.Equal(pages, reader.NumberOfPages);
            Assert.Equal("Second", ReportPdf.Text(reader, pages).Split(' ').Last());
        }

        [Fact]
        public void Report_TrimsALongTextWithAnEllipsisToFitItsColumn()
        {
            const string longName = "A customer name far too long for the narrow column it has to fit in";
            var report = NewReport(longName, 120f);
            var shortReport = NewReport("Short name", 120f);

            var text = ReportPdf.Text(_pdf.Write(report.Generate), 1);

            Assert.EndsWith("...", text);
            Assert.StartsWith(text.Substring(0, text.Length - 3), longName);
            Assert.InRange(_helvetica.GetWidthPoint(text, 10), 0, 120f);
            Assert.Equal("Short name", ReportPdf.Text(_pdf.Write(shortReport.Generate), 1));
        }

        [Fact]
        public void Report_WritesTheFooterSectionAtTheBottomMargin_AndTheStandardHeaderIsEmpty()
        {
            var report = NewReport("Body");

            var reader = _pdf.Write((document, writer) =>
            {
                report.Generate(document, writer);
                report.RenderFooter(document, writer);
            });

            Assert.Null(report.Header.Table);
            Assert.Equal(0f, report.Header.Height);
            Assert.Equal("Body Page footer", ReportPdf.Text(reader, 1));
        }

        [Fact]
        public void FooterBuilder_StopsAtTheHiddenTextThatGivesTheLanguageDirection()
        {
            var fileSystem = new LorlaLiaFileSystem();

            AssertStopsAtHiddenText(() => new ReportSectionFooterBuilder(new ArialFontFactory(fileSystem, new LorlaLiaReportBaseFont()), null, null, null));
        }

        [Fact]
        public void NoDataTable_StopsAtTheHiddenTexts()
        {
            var builder = new NoDataTableBuilder(new RightToLeftText(), LoadedArial());

            AssertStopsAtHiddenText(() => builder.Build());
        }

        [Fact]
        public void TableFactory_ReversesTheColumnWidthsForRightToLeftText()
        {
            var table = new PdfTableFactory().Create(2, new PdfPCell(), false, new List<float> { 20f, 80f });
            table.TotalWidth = 100f;

            Assert.Equal(PdfWriter.RUN_DIRECTION_RTL, table.RunDirection);
            Assert.Equal(new[] { 80f, 20f }, table.AbsoluteWidths);
        }

        [Fact]
        public void FontLoader_FallsBackToHelveticaForMissingFontFiles_AndStopsAtTheHiddenMessage()
        {
            var fileSystem = new LorlaLiaFileSystem();
            var reportBaseFont = new LorlaLiaReportBaseFont();
            var arial = new ArialFontFactory(fileSystem, reportBaseFont);
            var code2000 = new Code2000FontFactory(fileSystem, reportBaseFont);
            var threeOfNine = new ThreeOfNineFontFactory(fileSystem, reportBaseFont);
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationFontPath", _pdf.Folder);
            var loader = new ReportFontLoader(environment.Object, new EventAggregator(), arial, code2000, threeOfNine, new BaseFontFactory(arial, code2000));

            AssertStopsAtHiddenText(loader.Load);

            Assert.All(new[] { arial.Get(), code2000.Get(), threeOfNine.Get() }, font => Assert.Equal("Helvetica", font.PostscriptFontName));
        }

        /// <summary>
        /// Plain text is set in Arial; only a letter of the Latin Extended Additional block, as in
        /// Vietnamese, takes the Code2000 font.
        /// </summary>
        [Fact]
        public void BaseFontFactory_SetsPlainTextInArial_AndLatinExtendedAdditionalLettersInCode2000()
        {
            var code2000 = new LorlaLiaReportBaseFont().Create(BaseFont.COURIER, BaseFont.WINANSI, false);
            var fonts = new BaseFontFactory(new Fake<IArialFontFactory>().On("Get", _helvetica).Object, new Fake<ICode2000FontFactory>().On("Get", code2000).Object);
            fonts.Load();

            Assert.Same(_helvetica, fonts.GetBaseFont("Oak shelf"));
            Assert.Same(code2000, fonts.GetBaseFont("T\u1EE7 b\u1EBFp"));
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }

        private ArialFontFactory LoadedArial()
        {
            var arial = new ArialFontFactory(new LorlaLiaFileSystem(), new LorlaLiaReportBaseFont());
            arial.Load(_pdf.Folder);
            return arial;
        }

        private TextReport NewReport(string text, float width = 500f)
        {
            return new TextReport(text, width, _helvetica, new ReportHeaderSectionBuilder(), _footerBuilder.Object);
        }

        private static void AssertStopsAtHiddenText(Action action)
        {
            var stop = Assert.Throws<TypeInitializationException>(action);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        /// <summary>
        /// A report as the plug-ins write one: the base does the page, the contents are one line of text
        /// trimmed to a column.
        /// </summary>
        private class TextReport : Report
        {
            private readonly string _text;
            private readonly float _width;
            private readonly BaseFont _font;

            public TextReport(string text, float width, BaseFont font, IReportSectionHeaderBuilder header, IReportSectionFooterBuilder footer)
                : base(new PageMarginFactory(), new PageSizeFactory(), header, footer)
            {
                _text = text;
                _width = width;
                _font = font;
            }

            protected override void GenerateContents(Document document, PdfWriter writer)
            {
                var text = _text;
                document.Add(new Paragraph(TrimTextToFit(ref text, _font, 10, _width, false), new Font(_font, 10)));
            }
        }
    }
}
