/*
 * Builds the iTextSharp table that forms the info block at the top of a job layout report. It
 * holds the report title, the layout name and job reference in spanned cells, and a run of client
 * and job figures such as phone numbers, sheet counts, wastage and cut lengths. Each value is
 * first shortened by the report's TrimTextToFit to a width derived from the page width. The cells
 * are appended one by one, so their order decides where each value lands in the grid.
 */
using System.Collections.Generic;
using AssemblyResolution;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Reports.JobLayoutReport
{
    /// <summary>
    /// Holds its collaborators and the report from construction onward and keeps no other state, so
    /// one instance can build the header any number of times.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        /// <summary>
        /// Supplies both the page size that every text width is derived from and the TrimTextToFit
        /// routine that shortens each value.
        /// </summary>
        private readonly JobLayout _report;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, IPdfCellExtensions pdfCellExtensions,
                                JobLayout report)
        {
            _report = report;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
        }

        /// <summary>
        /// Lays out the whole info block in one pass: it configures the table and its default cell,
        /// prepares the styled cells, then appends every cell in reading order and returns the
        /// finished table without adding it to a document.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(HeaderData headerData, Font smallFont, Font headerFont)
        {
            var emptyCell = _pdfCellFactory.CreateDefaultCell();

            // The base printing width scales the page width by three provider factors. Every
            // per-value width below is derived from it, either multiplied and reduced for the
            // spanned cells or simply reduced by a per-cell offset.
            float printingWidth = _report.Settings.PageSize.Size.Width / ConstantProvider.GetFloat(0) * ConstantProvider.GetFloat(4) / ConstantProvider.GetFloat(8);

            var columnCount = ConstantProvider.GetInt(12);
            var rightToLeft = _rightToLeftText.TextLeftToRight;
            var columnWidths = new List<float>();
            columnWidths.Add(ConstantProvider.GetFloat(16));
            columnWidths.Add(ConstantProvider.GetFloat(20));
            columnWidths.Add(ConstantProvider.GetFloat(24));
            // The empty default cell and the relative column widths go to the factory, which
            // builds the table in the text direction chosen by the TextLeftToRight flag.
            var headerRow = _pdfTableFactory.Create(columnCount, emptyCell, rightToLeft, columnWidths);
            headerRow.WidthPercentage = ConstantProvider.GetFloat(28);
            // In iTextSharp the header row count marks the leading rows that are repeated when the
            // table breaks across pages.
            headerRow.HeaderRows = ConstantProvider.GetInt(32);
            // The alignment and padding set on DefaultCell apply to every value later added as a
            // bare phrase, but not to the explicitly built cells.
            headerRow.DefaultCell.HorizontalAlignment = ConstantProvider.GetInt(36);
            _pdfCellExtensions.SetPadding(headerRow.DefaultCell, ConstantProvider.GetFloat(40), ConstantProvider.GetFloat(44), ConstantProvider.GetFloat(48), ConstantProvider.GetFloat(52));
            headerRow.RunDirection = _rightToLeftText.RunDirection;

            // The same blankCell instance fills three consecutive positions after the title.
            PdfPCell blankCell = _pdfCellFactory.Create(SpanReader.Get(1));
            blankCell.Border = ConstantProvider.GetInt(56);
            PdfPCell spacerCell = _pdfCellFactory.Create(SpanReader.Get(1));
            spacerCell.Border = ConstantProvider.GetInt(60);
            spacerCell.BorderWidth = ConstantProvider.GetFloat(64);

            // The title cell holds the report title in the header font and is given its own
            // borders, padding and direction, independent of the table defaults set above.
            PdfPCell titleCell = new PdfPCell(_phraseFactory.Create(Resources.JobLayout, headerFont));
            titleCell.Border = ConstantProvider.GetInt(68);
            titleCell.Colspan = ConstantProvider.GetInt(72);
            titleCell.HorizontalAlignment = ConstantProvider.GetInt(76);
            _pdfCellExtensions.SetPadding(titleCell, ConstantProvider.GetFloat(80), ConstantProvider.GetFloat(84), ConstantProvider.GetFloat(88), ConstantProvider.GetFloat(92));
            // Wrapping is turned off only when the left-to-right flag is true, so a value may wrap
            // in the other direction instead of being clipped.
            titleCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetBorderWidth(titleCell, ConstantProvider.GetFloat(96), ConstantProvider.GetFloat(100), ConstantProvider.GetFloat(104), ConstantProvider.GetFloat(108));

            // The value is copied to a local because TrimTextToFit takes a ref parameter and C#
            // cannot pass a property by reference. As a result, headerData itself is never
            // modified.
            var firstValue = headerData.LayoutName;
            // Spanned value cells get a wider budget than the single-column values, using a scaled
            // printing width minus an offset.
            PdfPCell firstValueCell = new PdfPCell(_phraseFactory.Create(GetStringResult(ref firstValue, smallFont, printingWidth * ConstantProvider.GetFloat(112) - ConstantProvider.GetFloat(116)), smallFont));
            firstValueCell.Border = ConstantProvider.GetInt(120);
            firstValueCell.Colspan = ConstantProvider.GetInt(124);
            firstValueCell.HorizontalAlignment = ConstantProvider.GetInt(128);
            firstValueCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(firstValueCell, ConstantProvider.GetFloat(132), ConstantProvider.GetFloat(136), ConstantProvider.GetFloat(140), ConstantProvider.GetFloat(144));

            var secondValue = headerData.JobReference;
            PdfPCell secondValueCell = new PdfPCell(_phraseFactory.Create(GetStringResult(ref secondValue, smallFont, printingWidth * ConstantProvider.GetFloat(148) - ConstantProvider.GetFloat(152)), smallFont));
            secondValueCell.Border = ConstantProvider.GetInt(156);
            secondValueCell.Colspan = ConstantProvider.GetInt(160);
            secondValueCell.HorizontalAlignment = ConstantProvider.GetInt(164);
            secondValueCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(secondValueCell, ConstantProvider.GetFloat(168), ConstantProvider.GetFloat(172), ConstantProvider.GetFloat(176), ConstantProvider.GetFloat(180));

            // Cells fill the columns in sequence and wrap to a new row once the column count is
            // reached, with colspans counting toward it. Reordering these calls moves values into
            // different positions.
            headerRow.AddCell(titleCell);
            headerRow.AddCell(blankCell);
            headerRow.AddCell(blankCell);
            headerRow.AddCell(blankCell);
            headerRow.AddCell(secondValueCell);

            var code = headerData.ClientName;
            // Bare phrases are wrapped in a copy of DefaultCell, so they inherit its alignment and
            // padding. Each one gets its own width budget through its own offset.
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref code, smallFont, printingWidth - ConstantProvider.GetFloat(184)), smallFont));
            headerRow.AddCell(firstValueCell);
            var note = headerData.DateRequired;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref note, smallFont, printingWidth - ConstantProvider.GetFloat(188)), smallFont));
            var reference = headerData.Occurrences;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref reference, smallFont, printingWidth - ConstantProvider.GetFloat(192)), smallFont));
            var amount = headerData.Sheets;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref amount, smallFont, printingWidth - ConstantProvider.GetFloat(196)), smallFont));
            var extraValue1 = headerData.PhoneNumber;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref extraValue1, smallFont, printingWidth - ConstantProvider.GetFloat(200)), smallFont));
            var extraValue2 = headerData.PiecesCount;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref extraValue2, smallFont, printingWidth - ConstantProvider.GetFloat(204)), smallFont));
            var extraValue3 = headerData.PanelsCount;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref extraValue3, smallFont, printingWidth - ConstantProvider.GetFloat(208)), smallFont));
            var contact = headerData.FaxNumber;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref contact, smallFont, printingWidth - ConstantProvider.GetFloat(212)), smallFont));
            var region = headerData.Wastage;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref region, smallFont, printingWidth - ConstantProvider.GetFloat(216)), smallFont));
            var country = headerData.JobWastage;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref country, smallFont, printingWidth - ConstantProvider.GetFloat(220)), smallFont));
            var extraValue4 = headerData.CellphoneNumber;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref extraValue4, smallFont, printingWidth - ConstantProvider.GetFloat(224)), smallFont));
            var address = headerData.SheetCutLength;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref address, smallFont, printingWidth - ConstantProvider.GetFloat(228)), smallFont));
            var extraValue5 = headerData.JobCutLength;
            headerRow.AddCell(_phraseFactory.Create(GetStringResult(ref extraValue5, smallFont, printingWidth - ConstantProvider.GetFloat(232)), smallFont));

            // The footer cell is built straight from a Phrase rather than through the phrase
            // factory. It is appended three times to close the block with a bordered row.
            PdfPCell footerCell = new PdfPCell(new Phrase(SpanReader.Get(1)));
            footerCell.Border = ConstantProvider.GetInt(236);
            footerCell.BorderWidth = ConstantProvider.GetFloat(240);
            _pdfCellExtensions.SetPadding(footerCell, ConstantProvider.GetFloat(244), ConstantProvider.GetFloat(248), ConstantProvider.GetFloat(252), ConstantProvider.GetFloat(256));
            headerRow.AddCell(footerCell);
            headerRow.AddCell(footerCell);
            headerRow.AddCell(footerCell);

            return headerRow;
        }

        /// <summary>
        /// Forwards to the report's TrimTextToFit with the font's BaseFont, a provider constant,
        /// the target width and a flag obtained by comparing a provider integer with zero. Whatever
        /// is written back through fullResult lands in the caller's local copy, which is not read
        /// again.
        /// </summary>
        private string GetStringResult(ref string fullResult, Font font, float width)
        {
            return _report.TrimTextToFit(ref fullResult, font.BaseFont, ConstantProvider.GetFloat(260), width, ConstantProvider.GetInt(264) != 0);
        }
    }
}
