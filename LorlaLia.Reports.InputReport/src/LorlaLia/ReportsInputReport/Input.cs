/*
 * Builds a landscape A4 PDF report for the current job with iTextSharp, and is exported to MEF as
 * an IReport. The importing constructor takes the factories and page settings, and builds one
 * InfoBlockBuilder from them. GenerateContents is the entry point the base report calls with an
 * open Document. It first adds a single boxed cell that holds the job's info block. It then asks
 * the data generator for one set of table data per item type of the job's items to optimise, and
 * adds a column-headed item table for each set, followed by its linked-items table when that has
 * rows. The private helpers build the header rows, the item rows and the spacer cells those tables
 * are made of.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.ReportsInputReport
{
    [Export(typeof(IReport))]
    public partial class Input : Report.Report
    {
        /// <summary>
        /// The job whose items and info block are rendered; it is read both for the info block and
        /// for the item tables.
        /// </summary>
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IInputReportDataGenerator _inputReportDataGenerator;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        /// <summary>
        /// Not injected: the constructor creates it from the other injected services, so it shares
        /// the same factories and cell extensions as this report.
        /// </summary>
        private readonly InfoBlockBuilder _infoBlockBuilder;
        private readonly IPdfCellExtensions _pdfCellExtensions;

        [ImportingConstructor]
        public Input(
            IJob job,
            IPageSizeFactory pageSizeFactory,
            IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText,
            IPhraseFactory phraseFactory,
            IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory,
            IPdfCellExtensions pdfCellExtensions,
            IArialFontFactory arialFontFactory,
            IInputReportDataGenerator inputReportDataGenerator)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _arialFontFactory = arialFontFactory;
            _inputReportDataGenerator = inputReportDataGenerator;

            // Runs after _pageSizeFactory is assigned, because InitPageSize reads that field.
            // These three calls replace whatever page settings the base constructor may have set.
            InitPageSize();
            // The first argument sets the top, left and right margins and the second sets the
            // bottom, so this gives 20 on three sides and 16 at the bottom.
            SetMargins(20, 16);
            SetInputReportLandscape();

            Settings.StartOnNewPage = true;

            // Must be assigned before the next line, or the InfoBlockBuilder would receive a null
            // cell-extensions service.
            _pdfCellExtensions = pdfCellExtensions;
            _infoBlockBuilder = new InfoBlockBuilder(_pdfTableFactory, _rightToLeftText, _pdfCellFactory, _phraseFactory, _pdfCellExtensions, _inputReportDataGenerator);
        }

        private void SetInputReportLandscape()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// The first value is used for the top, left and right margins and the second for the
        /// bottom only; for example SetMargins(20, 16) leaves 20, 20, 20 and 16.
        /// </summary>
        private void SetMargins(float pTop, float pBottom)
        {
            Settings.Margin.Bottom = pBottom;
            Settings.Margin.Top = pTop;
            Settings.Margin.Left = pTop;
            Settings.Margin.Right = pTop;
        }

        private void InitPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Used for linked-items tables. It returns the configured header table from
        /// GetConfiguredPdfTableForInputItems with one row per TableRow, closed by a borderless
        /// spacer row. With no columns it returns an empty one-column table, so the caller can
        /// still add it to the document.
        /// </summary>
        private PdfPTable GetInputItemsOnOneTable(IEnumerable<IReportColumn> reportColumns, IEnumerable<TableRow> tableRows,
                                                      string metricName, Font rowFont, Font tableHeaderFont)
                {
                    // Exits before column widths are read or First/Last is called on an empty
                    // sequence.
                    if(reportColumns.Any() == false) return new PdfPTable(1);

                    var pdfTable = GetConfiguredPdfTableForInputItems(metricName, tableHeaderFont, reportColumns);

                    foreach (var tableRow in tableRows)
                    {
                        InsertRowIntoTable(tableRow, rowFont, pdfTable);
                    }

                    // A borderless full-width padded cell closes the table with a gap after the
                    // last item row.
                    var pdfPCell = GetEmptyPaddedCell(reportColumns.Count());

                    pdfTable.AddCell(pdfPCell);

                    return pdfTable;
                }

                /// <summary>
                /// Used for the main table of each item type, with the same layout and the same
                /// early exit as GetInputItemsOnOneTable. When columns exist, the inner table is
                /// returned rather than the one-column table created first.
                /// </summary>
                private PdfPTable GetInputItemsOnTable(IEnumerable<IReportColumn> reportColumns, IEnumerable<TableRow> tableRows,
                                                      string metricName, Font rowFont, Font tableHeaderFont)
                {
                    var table = new PdfPTable(1);

                    if(reportColumns.Any() == false) return table;

                    var innerTable = GetConfiguredPdfTableForInputItems(metricName, tableHeaderFont, reportColumns);

                    foreach (var tableRow in tableRows)
                    {
                        InsertRowIntoTable(tableRow, rowFont, innerTable);
                    }

                    // The spacer spans every column, so with four columns it is a single cell with
                    // a colspan of 4 that ends the last row.
                    var pdfPCell = GetEmptyPaddedCell(reportColumns.Count());

                    innerTable.AddCell(pdfPCell);

                    return innerTable;
                }

                /// <summary>
                /// Creates a table with one column per report column, sized from each HeaderWidth,
                /// and fills its header. The header is eight blank full-width rows, a boxed
                /// full-width row with the metric name, and then one header cell per column. The
                /// template default cell passed to the factory is the grey, 32-point-minimum cell
                /// built by Get32PaddedEmptyCell.
                /// </summary>
                private PdfPTable GetConfiguredPdfTableForInputItems(string metricName, Font tableHeaderFont, IEnumerable<IReportColumn> reportColumns)
                {
                    var columnWidths = reportColumns.Select(reportColumn => reportColumn.HeaderWidth);

                    var reportColumnCount = reportColumns.Count();

                    var emptyPdfCell = GetEmptyPdfCell(reportColumnCount);

                    var table = _pdfTableFactory.Create(reportColumnCount, Get32PaddedEmptyCell(), _rightToLeftText.TextLeftToRight, columnWidths);

                    table.SpacingBefore = 1;

                    // This is replaced by the SettingsResources header row count near the end of
                    // the method, and that later value is the one the table keeps.
                    table.HeaderRows = reportColumnCount;
                    table.DefaultCell.Border = PdfPCell.NO_BORDER;

                    // Each blank cell spans every column, so this adds eight empty full-width rows
                    // above the metric name.
                    for (var i = 0; i < 8; i++)
                    {
                        table.AddCell(emptyPdfCell);
                    }

                    PdfPCell cell = new PdfPCell(_phraseFactory.Create(metricName, tableHeaderFont));
                    cell.BorderWidth = 1;
                    cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.Border = PdfPCell.BOX;
                    // Spanning all columns places the metric name on a row of its own, above the
                    // column headers.
                    cell.Colspan = reportColumnCount;

                    _pdfCellExtensions.SetPadding(cell, SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingTop,
                                                   SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingRight,
                                                   SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingBottom,
                                                   SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingLeft);

                    table.AddCell(cell);

                    var firstReportColumn = reportColumns.First();
                    var lastReportColumn = reportColumns.Last();

                    // The first and last columns are found by reference equality on the column
                    // objects. With a single column it is taken as the first, so it gets the
                    // first-column styling.
                    foreach (var reportColumn in reportColumns)
                    {
                        if (reportColumn == firstReportColumn)
                        {
                            var pdfPCell = new PdfPCell(_phraseFactory.Create(reportColumn.ColumnHeader, tableHeaderFont));
                            pdfPCell.Colspan = 1;
                            pdfPCell.Border = PdfPCell.BOX;
                            pdfPCell.UseAscender = true;

                            _pdfCellExtensions.SetPadding(pdfPCell, SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingTop,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingRight,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingBottom,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingLeft);
                            
                            // One side-width of 1 and three of 0.75 give the outer header cells a
                            // heavier edge on one side than on the rest.
                            _pdfCellExtensions.SetBorderWidth(pdfPCell, 1, 0.75f, 0.75f, 0.75f);
                            
                            table.AddCell(pdfPCell);
                        }
                        else if (reportColumn == lastReportColumn)
                        {
                            var pdfPCell = new PdfPCell(_phraseFactory.Create(reportColumn.ColumnHeader, tableHeaderFont));
                            pdfPCell.Colspan = 1;
                            pdfPCell.Border = PdfPCell.BOX;
                            pdfPCell.UseAscender = true;
                            
                            _pdfCellExtensions.SetPadding(pdfPCell, SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingTop,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingRight,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingBottom,
                                                           SettingsResources.InputReport_InputItemsTable_HeaderCell_PaddingLeft);
                            
                            _pdfCellExtensions.SetBorderWidth(pdfPCell, 1, 0.75f, 0.75f, 0.75f);
                            table.AddCell(pdfPCell);

                        }
                        else
                        {
                            // Middle headers are added as bare phrases, so iTextSharp formats them
                            // from the table's DefaultCell, whose border was turned off above, and
                            // they get no box or extra padding.
                            table.AddCell(_phraseFactory.Create(reportColumn.ColumnHeader, tableHeaderFont));
                        }
                    }

                    // Tells iTextSharp how many leading rows to repeat at the top of each page
                    // when the table breaks.
                    table.HeaderRows = SettingsResources.InputReport_InputItemsTable_HeaderRowCount;
                    table.HorizontalAlignment = Element.ALIGN_CENTER;

                    return table;
                }

                /// <summary>
                /// Appends one cell per TableColumn in the row's order, so a row needs as many
                /// columns as the table, or the rest of its cells move on to the next row.
                /// </summary>
                private void InsertRowIntoTable(TableRow tableRow, Font rowFont, PdfPTable table)
                {
                    var columns = tableRow.Columns;
                    foreach (TableColumn column in columns)
                    {
                        // IsFirstColumn is tested before IsLastColumn, so a column flagged as both
                        // gets the first-column padding.
                        if (column.IsFirstColumn)
                        {
                            var cell = new PdfPCell(_phraseFactory.Create(column.Value, rowFont));
                            cell.Colspan = 1;
                            cell.Border = PdfPCell.BOX;
                            cell.UseAscender = true;
                            _pdfCellExtensions.SetPadding(cell, SettingsResources.InputReport_InputItemsTable_InputItem_PaddingLeft,
                                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingRight,
                                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingTop,
                                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingBottom);
                            _pdfCellExtensions.SetBorderWidth(cell, 0.5f, 0.5f, 0.5f, 0.5f);
                            table.AddCell(cell);
                        }
                        else if (column.IsLastColumn)
                        {
                            var cell = new PdfPCell(_phraseFactory.Create(column.Value, rowFont));
                            cell.Colspan = 1;
                            cell.Border = PdfPCell.BOX;
                            cell.UseAscender = true;
                            // The last column takes its horizontal padding from the InputIcons
                            // settings instead of the item-table settings used for the first
                            // column.
                            _pdfCellExtensions.SetPadding(cell, SettingsResources.InputReport_InputIcons_InputItem_PaddingLeft,
                                                           SettingsResources.InputReport_InputIcons_InputItem_PaddingRight,
                                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingTop,
                                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingBottom);
                            _pdfCellExtensions.SetBorderWidth(cell, 0.5f, 0.5f, 0.5f, 0.5f);
                            table.AddCell(cell);

                        }
                        else
                        {
                            // Like the middle headers, these cells inherit the DefaultCell's
                            // border and padding.
                            table.AddCell(_phraseFactory.Create(column.Value, rowFont));
                        }
                    }
                }

                /// <summary>
                /// Wraps the job's info block, built by InfoBlockBuilder from the job and the count
                /// of all its input items, in a single boxed and padded cell of a one-column,
                /// full-width table. The spacing before and after, and the header row count, come
                /// from SettingsResources.
                /// </summary>
                private PdfPTable GetInfoBlockTable(Font headerFont, Font rowFont)
                {
                    // The single column gets relative width 100, so it takes the table's whole
                    // width.
                    var table = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float> { 100 });
                    table.SpacingBefore = SettingsResources.InputReport_InfoBlockTable_SpacingBefore;
                    table.HeaderRows = SettingsResources.InputReport_InfoBlockTable_HeaderRowCount;
                    table.SpacingAfter = SettingsResources.InputReport_InfoBlockTable_SpacingAfter;

                    // The count covers all of the job's input items, while the item tables below
                    // are built only from InputItemsToOptimize.
                    var outerTable = _infoBlockBuilder.BuildInfoBlockHeader(_job, _job.InputItems.Count(), headerFont, rowFont);

                    var innerCell = new PdfPCell(outerTable);
                    innerCell.Colspan = 1;
                    innerCell.Border = PdfPCell.BOX;
                    _pdfCellExtensions.SetPadding(innerCell, SettingsResources.InputReport_InfoBlockTable_Cell_PaddingTop,
                                                   SettingsResources.InputReport_InfoBlockTable_Cell_PaddingRight,
                                                   SettingsResources.InputReport_InfoBlockTable_Cell_PaddingBottom,
                                                   SettingsResources.InputReport_InfoBlockTable_Cell_PaddingLeft);
                    _pdfCellExtensions.SetBorderWidth(innerCell, 0.5f, 0.5f, 0.5f, 0.5f);

                    table.AddCell(innerCell);

                    return table;
                }

        /// <summary>
        /// Builds a borderless spacer cell that spans the given number of columns. Its height comes
        /// from the item-row padding around an empty phrase.
        /// </summary>
        private PdfPCell GetEmptyPaddedCell(int colspan)
        {
            var pdfPCell = new PdfPCell(_phraseFactory.Create(string.Empty));
            _pdfCellExtensions.SetPadding(pdfPCell, SettingsResources.InputReport_InputItemsTable_InputItem_PaddingTop,
                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingRight,
                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingBottom,
                                           SettingsResources.InputReport_InputItemsTable_InputItem_PaddingLeft);
            // All four widths are zero, so the spacer draws no lines even inside a boxed table.
            _pdfCellExtensions.SetBorderWidth(pdfPCell, 0, 0, 0, 0);
            pdfPCell.Colspan = colspan;
            pdfPCell.UseAscender = true;

            return pdfPCell;
        }

        /// <summary>
        /// Made by the cell factory rather than constructed here, so any defaults that factory
        /// applies are kept; only the colspan, centring and ascender use are set on top.
        /// </summary>
        private PdfPCell GetEmptyPdfCell(int colspan)
        {
            var pdfPCell = _pdfCellFactory.Create("");
            pdfPCell.Colspan = colspan;
            pdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            pdfPCell.UseAscender = true;

            return pdfPCell;
        }

        /// <summary>
        /// Static because it reads only SettingsResources. It gives each cell a minimum height of
        /// 32 points, a thin mid-grey box, the same padding as item rows, and no extra paragraph
        /// space.
        /// </summary>
        static PdfPCell Get32PaddedEmptyCell()
        {
            var pdfPCell = new PdfPCell();
            pdfPCell.MinimumHeight = 32;
            pdfPCell.Border = PdfPCell.BOX;
            pdfPCell.BorderWidth = 0.5f;
            pdfPCell.PaddingTop = SettingsResources.InputReport_InputItemsTable_InputItem_PaddingTop;
            pdfPCell.PaddingRight = SettingsResources.InputReport_InputItemsTable_InputItem_PaddingRight;
            pdfPCell.PaddingBottom = SettingsResources.InputReport_InputItemsTable_InputItem_PaddingBottom;
            pdfPCell.PaddingLeft = SettingsResources.InputReport_InputItemsTable_InputItem_PaddingLeft;
            pdfPCell.ExtraParagraphSpace = 0;
            // Sets the RGB components to 128 each for an even mid-grey border.
            pdfPCell.BorderColor = new BaseColor(128, 128, 128);
            pdfPCell.UseAscender = true;

            return pdfPCell;
        }

        /// <summary>
        /// One table per item type of the items to optimise, each followed by its linked items
        /// where it has any.
        /// </summary>
        private void AddReportHeader(Document document, Font headerFont, Font rowFont)
        {
            // The info block has already been added by GenerateContents, so these tables follow it
            // in the document.
            foreach (var tableData in _inputReportDataGenerator.GetDataForTables(_job.InputItemsToOptimize))
            {
                // Every item type adds a table, even when it has no columns, in which case the
                // table is empty.
                document.Add(GetInputItemsOnTable(tableData.ReportColumns, tableData.Rows, tableData.TableHeading, rowFont, headerFont));
                // A linked table is added only when it exists and has at least one row, so an item
                // type with an empty linked set shows just its own table.
                if (tableData.LinkedTableData != null && tableData.LinkedTableData.Rows.Any())
                {
                    document.Add(GetInputItemsOnOneTable(tableData.LinkedTableData.ReportColumns, tableData.LinkedTableData.Rows, LinkedTableData.TableHeading, rowFont, headerFont));
                }
            }
        }

        /// <summary>
        /// The order of these calls is the order of content on the page: the info block first, then
        /// the item tables.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // Every font in the report is built from this one Arial base font at sizes and styles
            // read from SettingsResources.
            var baseFont = _arialFontFactory.Get();
            var reportFont = new Font(baseFont, SettingsResources.InputReport_InfoBlockTable_HeaderFontSize);
            var reportLabelFont = new Font(baseFont, SettingsResources.InputReport_InfoBlockTable_HeaderLabelSize, SettingsResources.InputReport_InfoBlockTable_HeaderLabelStyle);
            var reportTextFont = new Font(baseFont, SettingsResources.InputReport_InfoBlockTable_HeaderTextSize, SettingsResources.InputReport_InfoBlockTable_HeaderTextStyle);

            // The info block uses the label font for its rows, while the item tables below use the
            // text font for theirs; both use reportFont for headings.
            var infoTable = GetInfoBlockTable(reportFont, reportLabelFont);
            document.Add(infoTable);

            AddReportHeader(document, reportFont, reportTextFont);
        }
    }
}
