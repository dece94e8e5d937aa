/*
 * Builds a PDF report of two tables: a header block of info data and a main table of rows, both
 * supplied by an injected data generator. Every layout number, such as margins, spans, borders,
 * padding, widths, font sizes and colours, is read from ResourceBlob at a fixed offset, so
 * changing the look means changing the stored values, not this code. The constructor fixes page
 * settings on the base Report and builds an InfoBlockBuilder from the shared factories.
 * GenerateContents later creates the fonts, asks the generator for data and adds the header table
 * before the main table.
 */
namespace LorlaLia.Reports.HardwareReport {

    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using global::Bootstrap;

    using global::LorlaLia.InputItems.Interfaces;
    using global::LorlaLia.Report;
    using global::LorlaLia.Report.Interfaces;
    using global::LorlaLia.Report.Interfaces.FontFactories;

    using iTextSharp.text;
    using iTextSharp.text.pdf;

    /// <summary>
    /// Exported through MEF as an IReport, so a composition container can discover it among the
    /// other reports.
    /// </summary>
    [Export(typeof(IReport))]
    public class Hardware : Report {

        private readonly IPageSizeFactory pageSizeFactory;

        private readonly IRightToLeftText rightToLeftText;

        private readonly IArialFontFactory arialFontFactory;

        private readonly IPhraseFactory phraseFactory;

        private readonly IPdfCellFactory pdfCellFactory;

        private readonly IPdfTableFactory pdfTableFactory;

        /// <summary>
        /// Built in the constructor from the injected factories rather than injected itself; it
        /// renders the header data inside the header table.
        /// </summary>
        private readonly InfoBlockBuilder infoBlockBuilder;

        private readonly IPdfCellExtensions pdfCellExtensions;

        /// <summary>
        /// Source of both the main-table rows and the header data read in GenerateContents.
        /// </summary>
        private readonly IHardwareReportDataGenerator dataGenerator;

        /// <summary>
        /// The pageSizeFactory and margin, header and footer builders also go to the base Report,
        /// whose Settings object the calls below fill in.
        /// </summary>
        public Hardware(IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory, IReportSectionHeaderBuilder reportSectionHeaderBuilder, IReportSectionFooterBuilder reportSectionFooterBuilder, IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory, IPhraseFactory phraseFactory, IPdfCellFactory pdfCellFactory, IPdfTableFactory pdfTableFactory, IPdfCellExtensions pdfCellExtensions, IHardwareReportDataGenerator dataGenerator) : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder) {
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;
            // Page size, margins, orientation and the start-on-new-page flag are all written into
            // the base Settings here, once per instance.
            this.SetPageSize();
            this.SetPageMargins(ResourceBlob.ReadSingle(384), ResourceBlob.ReadSingle(388));
            this.SetPageOrientation();
            this.Settings.StartOnNewPage = ResourceBlob.ReadInt32(392) != 0;
            // Must stay before the InfoBlockBuilder is created, since that call passes
            // this.pdfCellExtensions and would otherwise receive null.
            this.pdfCellExtensions = pdfCellExtensions;
            this.dataGenerator = dataGenerator;
            this.infoBlockBuilder = new InfoBlockBuilder(this.pdfTableFactory, this.rightToLeftText, this.pdfCellFactory, this.phraseFactory, this.pdfCellExtensions);
        }

        private void SetPageOrientation() {
            this.Settings.Orientation = (PageOrientation)ResourceBlob.ReadInt32(0);
        }

        /// <summary>
        /// The first value sets bottom, left and right alike; only the top margin is set on its
        /// own.
        /// </summary>
        private void SetPageMargins(float margin, float topMargin) {
            this.Settings.Margin.Top = topMargin;
            this.Settings.Margin.Bottom = margin;
            this.Settings.Margin.Left = margin;
            this.Settings.Margin.Right = margin;
        }

        private void SetPageSize() {
            this.Settings.PageSize = this.pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Widths and column order come from the first row only, so every row is expected to share
        /// that layout.
        /// </summary>
        private PdfPTable CreateMainTable(Font rowFont, Font columnFont, IEnumerable<MainTableRow> rows) {
            // Whether rows exist, as 1 or 0, is compared with a stored value; on a match a bare
            // table with a stored column count is returned and no row is read.
            if ((rows.Any() ? 1 : 0) == ResourceBlob.ReadInt32(4)) {
                return new PdfPTable(ResourceBlob.ReadInt32(8));
            }

            var firstRow = rows.First();
            var widths = firstRow.GetHeaderWidths();
            var columns = firstRow.GetOrderedColumns();
            var columnCount = columns.Count();
            // One blank cell object spanning every column, reused for the four full-width spacer
            // rows added below.
            var blankCell = this.CreateBlankCell(columnCount);
            // The table's default cell, from CreateDefaultCell, styles the middle header and data
            // cells that are added as bare phrases.
            var table = this.pdfTableFactory.Create(columnCount, this.CreateDefaultCell(), this.rightToLeftText.TextLeftToRight, widths);
            table.SpacingBefore = ResourceBlob.ReadSingle(12);
            table.HeaderRows = columnCount;
            table.DefaultCell.Border = ResourceBlob.ReadInt32(16);
            table.AddCell(blankCell);
            table.AddCell(blankCell);
            table.AddCell(blankCell);
            table.AddCell(blankCell);

            // The first and last headers get their own span, border, padding and border widths;
            // with one column only the first branch runs, and with three columns the middle one
            // falls to the default cell.
            foreach (var column in columns) {
                if (ReferenceEquals(column, columns.First())) {
                    var firstCell = new PdfPCell(this.phraseFactory.Create(column.ColumnHeader, columnFont));
                    firstCell.Colspan = ResourceBlob.ReadInt32(20);
                    firstCell.Border = ResourceBlob.ReadInt32(24);
                    firstCell.UseAscender = ResourceBlob.ReadInt32(28) != 0;
                    this.pdfCellExtensions.SetPadding(firstCell, ResourceBlob.ReadSingle(32), ResourceBlob.ReadSingle(36), ResourceBlob.ReadSingle(40), ResourceBlob.ReadSingle(44));
                    this.pdfCellExtensions.SetBorderWidth(firstCell, ResourceBlob.ReadSingle(48), ResourceBlob.ReadSingle(52), ResourceBlob.ReadSingle(56), ResourceBlob.ReadSingle(60));
                    table.AddCell(firstCell);
                }
                else if (ReferenceEquals(column, columns.Last())) {
                    var lastCell = new PdfPCell(this.phraseFactory.Create(column.ColumnHeader, columnFont));
                    lastCell.Colspan = ResourceBlob.ReadInt32(64);
                    lastCell.Border = ResourceBlob.ReadInt32(68);
                    lastCell.UseAscender = ResourceBlob.ReadInt32(72) != 0;
                    this.pdfCellExtensions.SetPadding(lastCell, ResourceBlob.ReadSingle(76), ResourceBlob.ReadSingle(80), ResourceBlob.ReadSingle(84), ResourceBlob.ReadSingle(88));
                    this.pdfCellExtensions.SetBorderWidth(lastCell, ResourceBlob.ReadSingle(92), ResourceBlob.ReadSingle(96), ResourceBlob.ReadSingle(100), ResourceBlob.ReadSingle(104));
                    table.AddCell(lastCell);
                }
                else {
                    table.AddCell(this.phraseFactory.Create(column.ColumnHeader, columnFont));
                }
            }

            // Replaces the HeaderRows value set earlier from the column count.
            table.HeaderRows = ResourceBlob.ReadInt32(108);
            table.HorizontalAlignment = ResourceBlob.ReadInt32(112);

            // Each row's columns are listed once so AddRow can compare against First and Last
            // cheaply.
            foreach (var row in rows) {
                this.AddRow(row.GetOrderedColumns().ToList(), rowFont, table);
            }

            // A closing empty cell whose span comes from a stored value, not from columnCount.
            var footerCell = this.CreateFooterCell(ResourceBlob.ReadInt32(116));
            table.AddCell(footerCell);
            return table;
        }

        /// <summary>
        /// Mirrors the header loop of CreateMainTable but uses each column's Value and a separate
        /// set of stored styling values, so headers and data rows can differ.
        /// </summary>
        private void AddRow(List<IReportColumn> columns, Font font, PdfPTable table) {
            foreach (var column in columns) {
                // Matching is by reference, so the first branch takes only the list's first
                // element, also when the list holds a single column.
                if (ReferenceEquals(column, columns.First())) {
                    var firstCell = new PdfPCell(this.phraseFactory.Create(column.Value, font));
                    firstCell.Colspan = ResourceBlob.ReadInt32(120);
                    firstCell.Border = ResourceBlob.ReadInt32(124);
                    firstCell.UseAscender = ResourceBlob.ReadInt32(128) != 0;
                    this.pdfCellExtensions.SetPadding(firstCell, ResourceBlob.ReadSingle(132), ResourceBlob.ReadSingle(136), ResourceBlob.ReadSingle(140), ResourceBlob.ReadSingle(144));
                    this.pdfCellExtensions.SetBorderWidth(firstCell, ResourceBlob.ReadSingle(148), ResourceBlob.ReadSingle(152), ResourceBlob.ReadSingle(156), ResourceBlob.ReadSingle(160));
                    table.AddCell(firstCell);
                }
                else if (ReferenceEquals(column, columns.Last())) {
                    var lastCell = new PdfPCell(this.phraseFactory.Create(column.Value, font));
                    lastCell.Colspan = ResourceBlob.ReadInt32(164);
                    lastCell.Border = ResourceBlob.ReadInt32(168);
                    lastCell.UseAscender = ResourceBlob.ReadInt32(172) != 0;
                    this.pdfCellExtensions.SetPadding(lastCell, ResourceBlob.ReadSingle(176), ResourceBlob.ReadSingle(180), ResourceBlob.ReadSingle(184), ResourceBlob.ReadSingle(188));
                    this.pdfCellExtensions.SetBorderWidth(lastCell, ResourceBlob.ReadSingle(192), ResourceBlob.ReadSingle(196), ResourceBlob.ReadSingle(200), ResourceBlob.ReadSingle(204));
                    table.AddCell(lastCell);
                }
                else {
                    table.AddCell(this.phraseFactory.Create(column.Value, font));
                }
            }
        }

        /// <summary>
        /// Wraps the info block in a one-cell table; the column count and its single width come
        /// from stored values.
        /// </summary>
        private PdfPTable CreateHeaderTable(Font titleFont, Font textFont, HeaderData headerData) {
            var tableFactory = this.pdfTableFactory;
            var columnCount = ResourceBlob.ReadInt32(208);
            var defaultCell = this.pdfCellFactory.CreateDefaultCell();
            // Passed on as the table's direction argument, the same value CreateMainTable uses.
            var rightToLeft = this.rightToLeftText.TextLeftToRight;
            var widths = new List<float>();
            widths.Add(ResourceBlob.ReadSingle(212));
            var table = tableFactory.Create(columnCount, defaultCell, rightToLeft, widths);
            table.SpacingBefore = ResourceBlob.ReadSingle(216);
            table.HeaderRows = ResourceBlob.ReadInt32(220);
            table.SpacingAfter = ResourceBlob.ReadSingle(224);
            // The info block is built from the header data with the title font and text font, then
            // placed in a cell styled by stored span, border, padding and border widths.
            var infoCell = new PdfPCell(this.infoBlockBuilder.BuildInfoBlockHeader(headerData, titleFont, textFont));
            infoCell.Colspan = ResourceBlob.ReadInt32(228);
            infoCell.Border = ResourceBlob.ReadInt32(232);
            this.pdfCellExtensions.SetPadding(infoCell, ResourceBlob.ReadSingle(236), ResourceBlob.ReadSingle(240), ResourceBlob.ReadSingle(244), ResourceBlob.ReadSingle(248));
            this.pdfCellExtensions.SetBorderWidth(infoCell, ResourceBlob.ReadSingle(252), ResourceBlob.ReadSingle(256), ResourceBlob.ReadSingle(260), ResourceBlob.ReadSingle(264));
            table.AddCell(infoCell);
            return table;
        }

        /// <summary>
        /// An empty phrase cell used to close the main table, styled only by stored padding, border
        /// widths and ascender flag.
        /// </summary>
        private PdfPCell CreateFooterCell(int colspan) {
            var cell = new PdfPCell(this.phraseFactory.Create(string.Empty));
            this.pdfCellExtensions.SetPadding(cell, ResourceBlob.ReadSingle(268), ResourceBlob.ReadSingle(272), ResourceBlob.ReadSingle(276), ResourceBlob.ReadSingle(280));
            this.pdfCellExtensions.SetBorderWidth(cell, ResourceBlob.ReadSingle(284), ResourceBlob.ReadSingle(288), ResourceBlob.ReadSingle(292), ResourceBlob.ReadSingle(296));
            cell.Colspan = colspan;
            cell.UseAscender = ResourceBlob.ReadInt32(300) != 0;
            return cell;
        }

        /// <summary>
        /// Built through the cell factory from an empty string, then given the caller's span so one
        /// cell fills a whole row.
        /// </summary>
        private PdfPCell CreateBlankCell(int colspan) {
            var cell = this.pdfCellFactory.Create("");
            cell.Colspan = colspan;
            cell.HorizontalAlignment = ResourceBlob.ReadInt32(304);
            cell.UseAscender = ResourceBlob.ReadInt32(308) != 0;
            return cell;
        }

        /// <summary>
        /// Template for the main table's default cell; each border, padding, spacing and colour
        /// value is read from ResourceBlob.
        /// </summary>
        private PdfPCell CreateDefaultCell() {
            var cell = new PdfPCell();
            cell.MinimumHeight = ResourceBlob.ReadSingle(312);
            cell.MinimumHeight = ResourceBlob.ReadSingle(316);
            cell.Border = ResourceBlob.ReadInt32(320);
            cell.BorderWidth = ResourceBlob.ReadSingle(324);
            cell.PaddingTop = ResourceBlob.ReadSingle(328);
            cell.PaddingRight = ResourceBlob.ReadSingle(332);
            cell.PaddingBottom = ResourceBlob.ReadSingle(336);
            cell.PaddingLeft = ResourceBlob.ReadSingle(340);
            cell.ExtraParagraphSpace = ResourceBlob.ReadSingle(344);
            // The border colour is built from three stored integers passed as red, green and blue.
            cell.BorderColor = new BaseColor(ResourceBlob.ReadInt32(348), ResourceBlob.ReadInt32(352), ResourceBlob.ReadInt32(356));
            cell.UseAscender = ResourceBlob.ReadInt32(360) != 0;
            return cell;
        }

        /// <summary>
        /// Called by the base Report with the open document and writer; adds the header table
        /// first, then the main table, so they appear in that order.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer) {
            var baseFont = this.arialFontFactory.Get();
            // The same Arial base font backs all three sizes; headerFont is used both for the
            // header titles and for the main-table row values.
            var headerFont = new Font(baseFont, ResourceBlob.ReadSingle(364));
            var infoFont = new Font(baseFont, ResourceBlob.ReadSingle(368), ResourceBlob.ReadInt32(372));
            var columnFont = new Font(baseFont, ResourceBlob.ReadSingle(376), ResourceBlob.ReadInt32(380));
            // Rows are fetched before the header data, and both are fetched on every call.
            var mainTableRows = this.dataGenerator.GetMainTableRows();
            var headerData = this.dataGenerator.GetHeaderData();
            document.Add(this.CreateHeaderTable(headerFont, infoFont, headerData));
            // headerFont goes in as the row font and columnFont as the font for the column
            // headers.
            document.Add(this.CreateMainTable(headerFont, columnFont, mainTableRows));
        }
    }
}
