/*
 * Builds the header block of the hardware report as a five-column PDF table. The table has a
 * centred heading that spans the whole width, then a blank spacer row, then four rows that each
 * hold two title/value pairs with an empty cell between them. Table, cell and phrase creation,
 * padding, border widths and text direction all come from the injected collaborators. The caller
 * supplies the heading data and both fonts on each call.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.HardwareReport
{
    /// <summary>
    /// Keeps no state between calls except the injected collaborators, so one instance can build
    /// any number of header tables.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellExtensions pdfCellExtensions;

        public InfoBlockBuilder(
            IPdfTableFactory pdfTableFactory, 
            IRightToLeftText rightToLeftText, 
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory, 
            IPdfCellExtensions pdfCellExtensions)
        {
            this.pdfTableFactory = pdfTableFactory;
            this.rightToLeftText = rightToLeftText;
            this.pdfCellFactory = pdfCellFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellExtensions = pdfCellExtensions;
        }

        /// <summary>
        /// Cells for the title/value pairs are passed to AddCell as phrases, so they pick up the
        /// table's DefaultCell settings. The heading and spacer cells are built as PdfPCell objects
        /// and keep their own settings.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(HeaderData headerData, Font defaultFont, Font headerFont)
        {
            var defaultCell = this.pdfCellFactory.CreateDefaultCell();
            // The column count here must match the five cells added in each row below, or the
            // pairs shift into the wrong columns.
            var infoBlockHeader = this.pdfTableFactory.Create(5, defaultCell, this.rightToLeftText.TextLeftToRight, new List<float> { 35f, 35f, 35f, 35f, 35f });
            infoBlockHeader.SpacingBefore = 30;
            infoBlockHeader.SpacingAfter = 20;
            // These DefaultCell settings must be made before any phrase is added, because only
            // later phrase cells are formatted from them.
            infoBlockHeader.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            this.pdfCellExtensions.SetPadding(infoBlockHeader.DefaultCell, 0, 0, 4, 4);
            // Taking the run direction from rightToLeftText lets a right-to-left setting mirror
            // the column order of every row.
            infoBlockHeader.RunDirection = this.rightToLeftText.RunDirection;

            // This single borderless cell is reused as the spacer row and as the gap cell between
            // each row's two pairs.
            var infoBlockBorderRow = this.pdfCellFactory.CreateDefaultCell();
            infoBlockBorderRow.Border = Rectangle.NO_BORDER;

            var infoBlockRow2 = new PdfPCell(this.phraseFactory.Create(headerData.ReportHeading, headerFont));
            infoBlockRow2.Border = Rectangle.BOTTOM_BORDER;
            // Spanning all five columns makes the heading fill the first row on its own.
            infoBlockRow2.Colspan = 5;
            infoBlockRow2.HorizontalAlignment = Element.ALIGN_CENTER;
            this.pdfCellExtensions.SetPadding(infoBlockRow2, 0, 0, 5, 5);
            // UseAscender places the text by its font ascender, so the padding is measured from
            // the visible top of the letters.
            infoBlockRow2.UseAscender = true;
            this.pdfCellExtensions.SetBorderWidth(infoBlockRow2, 0, 0, 0, 2);

            // The five borderless cells after the heading form a full empty row between the
            // heading and the data.
            infoBlockHeader.AddCell(infoBlockRow2);
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(infoBlockBorderRow);

            // Each data row adds exactly five cells: title, value, gap, title, value.
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientName.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientName.Value, defaultFont));
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientPhoneNumber.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientPhoneNumber.Value, defaultFont));

            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientFaxNumber.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientFaxNumber.Value, defaultFont));
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientAddress.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.ClientAddress.Value, defaultFont));

            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobReference.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobReference.Value, defaultFont));
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobQuoteNumber.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobQuoteNumber.Value, defaultFont));

            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobDateRequired.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.JobDateRequired.Value, defaultFont));
            infoBlockHeader.AddCell(infoBlockBorderRow);
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.TotalHardwareCount.Title, defaultFont));
            infoBlockHeader.AddCell(this.phraseFactory.Create(headerData.TotalHardwareCount.Value, defaultFont));

            // The table is returned without being added to a document, so the caller decides where
            // it goes.
            return infoBlockHeader;
        }
    }
}
