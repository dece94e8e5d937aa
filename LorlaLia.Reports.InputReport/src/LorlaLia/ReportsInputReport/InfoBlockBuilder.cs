/*
 * Builds the input report's heading table as an iTextSharp PdfPTable. Layout numbers such as
 * column count, widths, alignments, paddings, border widths and colspans are read from
 * ResourceBlobReader at fixed byte offsets. The filler cell's text comes from StringTable, and
 * text direction comes from IRightToLeftText. Labels and values come from one HeaderData for the
 * given job and item total, and the order in which cells are added defines the layout.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Report.Interfaces;
using AntiDebug;

namespace LorlaLia.ReportsInputReport
{
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly IInputReportDataGenerator _inputReportDataGenerator;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, IPdfCellExtensions pdfCellExtensions, IInputReportDataGenerator inputReportDataGenerator)
        {
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
            _inputReportDataGenerator = inputReportDataGenerator;
        }

        public PdfPTable BuildInfoBlockHeader(IJob job, int totalItems, Font defaultFont, Font headerFont)
        {
            PdfPCell defaultCell = _pdfCellFactory.CreateDefaultCell();
            // Each setting takes four bytes of the blob, so offset 0 holds the column count and
            // offsets 4 to 20 hold the five column widths.
            int columnCount = ResourceBlobReader.ReadInt32(0);
            bool leftToRight = _rightToLeftText.TextLeftToRight;
            // The widths list has five entries, so columnCount should match it, and the cells
            // added below must fill whole rows of that width.
            var columnWidths = new List<float>();
            columnWidths.Add(ResourceBlobReader.ReadSingle(4));
            columnWidths.Add(ResourceBlobReader.ReadSingle(8));
            columnWidths.Add(ResourceBlobReader.ReadSingle(12));
            columnWidths.Add(ResourceBlobReader.ReadSingle(16));
            columnWidths.Add(ResourceBlobReader.ReadSingle(20));
            PdfPTable table = _pdfTableFactory.Create(columnCount, defaultCell, leftToRight, columnWidths);
            table.WidthPercentage = ResourceBlobReader.ReadSingle(24);
            table.HorizontalAlignment = ResourceBlobReader.ReadInt32(28);
            // DefaultCell settings apply to the cells added below as a Phrase, which are the title
            // and value cells, but not to headerCell or the filler cell, because those are
            // PdfPCell objects with their own settings.
            table.DefaultCell.HorizontalAlignment = ResourceBlobReader.ReadInt32(32);
            _pdfCellExtensions.SetPadding(table.DefaultCell, ResourceBlobReader.ReadSingle(36), ResourceBlobReader.ReadSingle(40), ResourceBlobReader.ReadSingle(44), ResourceBlobReader.ReadSingle(48));
            // The run direction comes from the same right-to-left source as leftToRight, so column
            // order and text flow are switched together.
            table.RunDirection = _rightToLeftText.RunDirection;

            // One filler cell is reused for every gap in the grid, and its colspan from offset 52
            // decides how many columns each gap covers.
            PdfPCell emptyCell = _pdfCellFactory.Create(StringTable.ReadString(1));
            emptyCell.Colspan = ResourceBlobReader.ReadInt32(52);

            // Each HeaderData field supplies a Title and a Value, which are added as adjacent
            // cells.
            HeaderData headerData = _inputReportDataGenerator.GetHeaderData(job, totalItems);

            PdfPCell headerCell = new PdfPCell(_phraseFactory.Create(headerData.ReportHeading, headerFont));
            headerCell.Colspan = ResourceBlobReader.ReadInt32(64);
            headerCell.Border = ResourceBlobReader.ReadInt32(68);
            headerCell.HorizontalAlignment = ResourceBlobReader.ReadInt32(72);
            // Any nonzero value turns wrapping off and keeps the heading on one line.
            headerCell.NoWrap = ResourceBlobReader.ReadInt32(76) != 0;
            _pdfCellExtensions.SetPadding(headerCell, ResourceBlobReader.ReadSingle(80), ResourceBlobReader.ReadSingle(84), ResourceBlobReader.ReadSingle(88), ResourceBlobReader.ReadSingle(92));
            _pdfCellExtensions.SetBorderWidth(headerCell, ResourceBlobReader.ReadSingle(96), ResourceBlobReader.ReadSingle(100), ResourceBlobReader.ReadSingle(104), ResourceBlobReader.ReadSingle(108));

            // The heading cell starts the first row and five filler cells follow it, so changing
            // the colspans at offsets 52 or 64 shifts where every later cell lands.
            table.AddCell(headerCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);
            table.AddCell(emptyCell);

            // Each line from here is made of title/value pairs separated by a filler cell, for
            // example client title, client value, filler, phone title, phone value; adding or
            // removing one cell moves every later cell to another column.
            table.AddCell(_phraseFactory.Create(headerData.ClientName.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.ClientName.Value, defaultFont));
            table.AddCell(emptyCell);
            table.AddCell(_phraseFactory.Create(headerData.PhoneNumber.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.PhoneNumber.Value, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.FaxNumber.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.FaxNumber.Value, defaultFont));
            table.AddCell(emptyCell);
            table.AddCell(_phraseFactory.Create(headerData.Address.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.Address.Value, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.JobReference.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.JobReference.Value, defaultFont));
            table.AddCell(emptyCell);
            table.AddCell(_phraseFactory.Create(headerData.QuoteNumber.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.QuoteNumber.Value, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.Quantity.Title, defaultFont));
            table.AddCell(_phraseFactory.Create(headerData.Quantity.Value, defaultFont));
            table.AddCell(emptyCell);
            table.AddCell(_phraseFactory.Create(headerData.DateRequired.Title, defaultFont));
            // The date pair closes the grid, and nothing pads an unfinished row, so the cell total
            // must fit whole rows.
            table.AddCell(_phraseFactory.Create(headerData.DateRequired.Value, defaultFont));
            return table;
        }
    }
}
