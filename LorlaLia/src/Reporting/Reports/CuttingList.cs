/*
 * Builds an A4 cutting-list PDF from a job, its optimized sheets and an optimize controller, all
 * handed to the constructor. When initialization runs, it first sums the sheets' cut lengths, then
 * adds a boxed summary header and a piece table to the document in that order, because the header
 * prints the summed length. The header lays out job, client and totals in a seven-column grid. The
 * piece table groups pieces by material, and each group opens with its own heading rows. The page
 * header is null and the page footer holds only a bordered credit line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLiaCommon.Measurements;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using Optimize;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
using Color = iTextSharp.text.Color;

namespace LorlaLia.Reporting.Reports
{
    /// <summary>
    /// A ReportBase subclass whose data is fixed at construction; the fonts below are shared by
    /// every table it builds.
    /// </summary>
    public class CuttingList : ReportBase
    {
        #region Fields

        private IJob _job;
        private List<OptimizedSheet> _optimizedSheets;
        private IOptimizeController _optimizeController;
        /// <summary>
        /// Sum of every optimized sheet's CutLength. PerformInitialization fills it in and
        /// GetDataTableHeader reads it, so it only holds the total once that sum has run.
        /// </summary>
        private double _totalCutLength = 0;

        #endregion

        #region Font Definitions

        /// <summary>
        /// Eight-point fonts are used for body text and column labels, and a sixteen-point bold
        /// font for the title; Font.UNDEFINED leaves the family unset.
        /// </summary>
        Font _fontH7 = new Font(Font.UNDEFINED, 8, Font.NORMAL);
        Font _fontH7Bold = new Font(Font.UNDEFINED, 8, Font.BOLD);
        Font _fontH5Title = new Font(Font.UNDEFINED, 16, Font.BOLD);

        #endregion

        #region Constructors

        public CuttingList(IJob job, List<OptimizedSheet> optimizedSheets, IOptimizeController optimizeController)
        {
            // A4 page with 40-point margins on every side.
            PageSize = iTextSharp.text.PageSize.A4;
            MarginBottom = 40;
            MarginTop = 40;
            MarginLeft = 40;
            MarginRight = 40;
            _job = job;
            _optimizedSheets = optimizedSheets;
            _optimizeController = optimizeController;
            StartOnNewPage = true;
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Performs the initialization for a Cutting List Report.
        /// </summary>
        /// <param name="document">PDF document</param>
        /// <param name="writer">PDF writer</param>
        internal override void PerformInitialization(Document document, PdfWriter writer)
        {
            foreach (var optimizedSheet in _optimizedSheets)
            {
                // Summed before any table is built because the header's cut-length line reads
                // _totalCutLength.
                _totalCutLength += optimizedSheet.CutLength;
            }
            // The header is added first, so the piece table always follows it in the document
            // flow.
            document.Add(GetCuttingListHeader(writer.DirectContent, document));
            document.Add(BuildItemList(writer.DirectContent));
        }

        /// <summary>
        /// Returns the page header; this report has none.
        /// </summary>
        /// <param name="document">PDF document</param>
        /// <param name="writer">PDF writer</param>
        /// <returns>null</returns>
        internal override PdfPTable GetPageHeader(Document document, PdfWriter writer)
        {
            return null;
        }

        /// <summary>
        /// Returns the page footer.
        /// </summary>
        /// <param name="document">PDF document</param>
        /// <param name="writer">PDF writer</param>
        /// <returns>the pdf footer table</returns>
        internal override PdfPTable GetPageFooter(Document document, PdfWriter writer)
        {
            // The credit line sits in its own one-column table with a 0.5-point box and NoWrap, so
            // it stays on a single line.
            PdfPTable inner = new PdfPTable(1);
            PdfPCell credit = new PdfPCell(new Phrase(Properties.Resources.GeneratedUsingLorlaLia, _fontH7Bold));
            credit.Colspan = 3;
            credit.HorizontalAlignment = Element.ALIGN_CENTER;
            credit.BorderWidthLeft = 0.5f;
            credit.BorderWidthRight = 0.5f;
            credit.BorderWidthTop = 0.5f;
            credit.BorderWidthBottom = 0.5f;
            credit.PaddingTop = 0f;
            credit.NoWrap = true;
            inner.AddCell(credit);

            PdfPTable footer = new PdfPTable(1);
            // Width is set in absolute points to the text area: for A4, 595 minus the 40-point
            // left and right margins gives 515.
            footer.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            footer.HeaderRows = 0;
            footer.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            // Wrapping the inner table in a borderless cell means the only visible border is the
            // one around the credit text.
            PdfPCell holder = new PdfPCell(inner);
            holder.Border = Rectangle.NO_BORDER;
            footer.AddCell(holder);
            return footer;
        }

        /// <summary>
        /// Builds specific ItemList data for report
        /// </summary>
        /// <param name="cb">the pdf content</param>
        /// <returns>the pdf table</returns>
        public PdfPTable BuildItemList(PdfContentByte cb)
        {
            //Report data Table
            int colnum = 9;
            PdfPTable item = new PdfPTable(colnum);
            // Nine relative widths that sum to 100, so each reads as a percentage of the full
            // width set below; the edging column (index 4) and notes column (index 8) get 15, the
            // rest get 10.
            float[] widths = { 10f, 10f, 10f, 10f, 15f, 10f, 10f, 10f, 15f };
            item.SetWidths(widths);
            item.WidthPercentage = 100;
            // HeaderRows = 1 repeats the table's first row on each new page; that row is the blank
            // spacer c0 added for the first material, not the column titles.
            item.HeaderRows = 1;
            item.DefaultCell.PaddingBottom = 5f;
            item.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // Default cells draw only a 0.5-point black bottom rule, so every plain-phrase cell
            // added below is underlined without side borders.
            item.DefaultCell.BorderWidth = 0;
            item.DefaultCell.PaddingTop = 0f;
            item.DefaultCell.BorderWidthBottom = 0.5f;
            item.DefaultCell.PaddingLeft = 0f;
            item.DefaultCell.PaddingRight = 0f;
            item.DefaultCell.BorderColor = new Color(0, 0, 0);
            item.DefaultCell.NoWrap = true;

            //table header row 1
            PdfPCell c0 = new PdfPCell(new Phrase("".PadRight(1)));
            // c0 is a borderless, full-width blank row that spaces material groups apart.
            c0.Border = Rectangle.NO_BORDER;
            c0.Colspan = 9;
            // c1 and c2 form a two-part banner over the column titles: five columns (code, length,
            // width, quantity, edging) sit under actual size and four (length, width, quantity,
            // notes) under cutting size, and 5 + 4 matches the nine columns.
            PdfPCell c1 = new PdfPCell(new Phrase(Properties.Resources.ActualSize, _fontH7Bold));
            c1.Colspan = 5;
            c1.PaddingTop = 0f;
            c1.BorderWidthLeft = 0.5f;
            c1.BorderWidthTop = 0f;
            c1.HorizontalAlignment = Element.ALIGN_CENTER;
            c1.NoWrap = true;
            PdfPCell c2 = new PdfPCell(new Phrase(Properties.Resources.CuttingSize, _fontH7Bold));
            c2.Colspan = 4;
            c2.PaddingTop = 0f;
            c2.BorderWidthRight = 0.5f;
            c2.BorderWidthLeft = 0f;
            c2.BorderWidthTop = 0f;
            c2.HorizontalAlignment = Element.ALIGN_CENTER;
            c2.NoWrap = true;

            //table header row 2
            PdfPCell c3 = new PdfPCell(new Phrase(Properties.Resources.EdgingLLWW, _fontH7));
            // c3, c4 and c5 override the default borders: the edging column closes the actual-size
            // group on the right, code opens it on the left, and notes closes the table's right
            // edge.
            c3.Colspan = 1;
            c3.PaddingTop = 0f;
            c3.BorderWidthRight = 0.5f;
            c3.BorderWidthTop = 0f;
            c3.BorderWidthLeft = 0f;
            c3.NoWrap = true;
            PdfPCell c4 = new PdfPCell(new Phrase(Properties.Resources.Code, _fontH7));
            c4.Colspan = 1;
            c4.PaddingTop = 0f;
            c4.BorderWidthRight = 0f;
            c4.BorderWidthTop = 0f;
            c4.BorderWidthLeft = 0.5f;
            c4.NoWrap = true;
            PdfPCell c5 = new PdfPCell(new Phrase(Properties.Resources.Notes, _fontH7));
            c5.Colspan = 1;
            c5.PaddingTop = 0f;
            c5.BorderWidthRight = 0.5f;
            c5.BorderWidthTop = 0f;
            c5.BorderWidthLeft = 0f;
            c5.NoWrap = true;

            // Collects each distinct material in the order its first piece appears; Contains uses
            // the collection's equality check, so materials that test equal are listed once.
            var materialRef = new ObservableCollection<ISheetMaterial>();
            foreach(Piece piece in _job.Pieces)
            {
                if(!materialRef.Contains(piece.Material))
                    materialRef.Add(piece.Material);
            }

            // Each material gets its own heading block, so the column titles repeat above every
            // group rather than once for the whole table.
            foreach(ISheetMaterial mr in materialRef)
            {
                // display material reference header.
                PdfPCell m0 = new PdfPCell(new Phrase(mr.Name, _fontH7Bold));
                m0.Colspan = 9;
                m0.PaddingTop = 0f;
                m0.BorderWidthLeft = 0.5f;
                m0.BorderWidthRight = 0.5f;
                m0.NoWrap = true;

                // Row order for each material is spacer, material name, the actual/cutting banner,
                // then the nine column titles in the same order as the data cells added below.
                item.AddCell(c0);
                item.AddCell(m0);
                item.AddCell(c1);
                item.AddCell(c2);
                item.AddCell(c4);
                item.AddCell(new Phrase(Properties.Resources.Length, _fontH7));
                item.AddCell(new Phrase(Properties.Resources.Width, _fontH7));
                item.AddCell(new Phrase(Properties.Resources.Qty, _fontH7));
                item.AddCell(c3);
                item.AddCell(new Phrase(Properties.Resources.Length, _fontH7));
                item.AddCell(new Phrase(Properties.Resources.Width, _fontH7));
                item.AddCell(new Phrase(Properties.Resources.Qty, _fontH7));
                item.AddCell(c5);

                // Every piece of the job is walked for each material, so the work grows as
                // materials times pieces; pieces of other materials are skipped at the check
                // below.
                foreach (Piece piece in _job.Pieces)
                {
                    //data
                    PdfPCell c3d = new PdfPCell(new Phrase(piece.EdgingDisplay.ToString(), _fontH7));
                    c3d.Colspan = 1;
                    c3d.PaddingTop = 0f;
                    c3d.BorderWidthRight = 0.5f;
                    c3d.BorderWidthTop = 0f;
                    c3d.BorderWidthLeft = 0f;
                    c3d.NoWrap = true;
                    PdfPCell c5d = new PdfPCell(new Phrase(piece.Notes.ToString(), _fontH7));
                    c5d.Colspan = 1;
                    c5d.PaddingTop = 0f;
                    c5d.BorderWidthRight = 0.5f;
                    c5d.BorderWidthTop = 0f;
                    c5d.BorderWidthLeft = 0f;
                    c5d.NoWrap = true;

                    PdfPCell c0d = new PdfPCell(new Phrase(piece.Name, _fontH7));
                    c0d.Colspan = 1;
                    c0d.PaddingTop = 0f;
                    c0d.BorderWidthRight = 0f;
                    c0d.BorderWidthTop = 0f;
                    c0d.BorderWidthLeft = 0.5f;
                    c0d.NoWrap = true;

                    // Only pieces whose Material matches the current group reach the table; the
                    // cells built above for other pieces are discarded.
                    if (piece.Material != mr)
                        continue;

                    item.AddCell(c0d);
                    // Height fills the Length column and Width fills the Width column; both go
                    // through UnitMeasure so they print in its display units.
                    item.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.Height), _fontH7));
                    item.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.Width), _fontH7));
                    item.AddCell(new Phrase(piece.Quantity.ToString(), _fontH7));
                    item.AddCell(c3d);
                    // The cutting-size half repeats the same quantity but prints the adjusted
                    // height and width, so both halves of a row describe the same pieces.
                    item.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.AdjustedHeight), _fontH7));
                    item.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.AdjustedWidth), _fontH7));
                    item.AddCell(new Phrase(piece.Quantity.ToString(), _fontH7));
                    item.AddCell(c5d);
                }
            }

            // With no pieces there are no materials, so no groups are added and the table has no
            // rows.
            return item;
        }

        /// <summary>
        /// Returns the pdf document header.
        /// </summary>
        /// <param name="cb">the pdf content bytes</param>
        /// <param name="document">the printable pdf document</param>
        /// <returns>the pdf document header</returns>
        private PdfPTable GetCuttingListHeader(PdfContentByte cb, Document document)
        {
            //create document header
            int colnum = 1;
            PdfPTable item = new PdfPTable(colnum);
            float[] widths = { 100f };
            item.SetWidths(widths);
            item.WidthPercentage = 100;
            item.HeaderRows = 0;
            item.DefaultCell.Padding = 0f;
            item.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            item.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            item.DefaultCell.BorderWidth = 0f;
            item.DefaultCell.BorderWidthBottom = 0f;
            item.DefaultCell.BorderColor = new Color(0, 0, 0);
            item.DefaultCell.NoWrap = true;
            // header line underlying
            PdfPCell h1 = new PdfPCell(GetDataTableHeader(cb));
            // The whole seven-column summary sits in one cell with a 0.5-point box and 10 points
            // of top padding, which gives the header its frame.
            h1.BorderWidth = 0.5f;
            h1.Colspan = 0;
            h1.PaddingTop = 10f;
            h1.HorizontalAlignment = Element.ALIGN_CENTER;
            item.AddCell(h1);
            return item;
        }

        /// <summary>
        /// Returns the pdf document header when no data available.
        /// </summary>
        /// <returns>the pdf document header</returns>
        private PdfPTable GetNoDataDocHeader()
        {
            //create document header
            int colnum = 1;
            // A one-cell table that carries only the no-data message in the default font, with the
            // same outer layout as the framed header.
            PdfPTable item = new PdfPTable(colnum);
            float[] widths = { 100f };
            item.SetWidths(widths);
            item.WidthPercentage = 100;
            item.HeaderRows = 0;
            item.DefaultCell.Padding = 0f;
            item.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            item.DefaultCell.VerticalAlignment = Element.ALIGN_TOP;
            item.DefaultCell.BorderWidth = 0f;
            item.DefaultCell.BorderWidthBottom = 0f;
            item.DefaultCell.BorderColor = new Color(0, 0, 0);
            item.DefaultCell.NoWrap = true;
            item.AddCell(new Phrase(Properties.Resources.NoDataToDisplay));
            return item;
        }

        /// <summary>
        /// Builds the summary grid: a centered title row, a blank row, then five rows that each
        /// hold a left and a right label with its value.
        /// </summary>
        private PdfPTable GetDataTableHeader(PdfContentByte cb)
        {
            // Left table header
            int colnum = 7;
            PdfPTable h1 = new PdfPTable(colnum);
            // Columns 0, 2, 4 and 6 are five-point gutters. Left labels land in column 1 (26) and
            // right labels in column 5 (28), while column 3 stays blank; the widths sum to 100.
            float[] w1 = { 5f, 26f, 5f, 26f, 5f, 28f, 5f };
            h1.SetWidths(w1);
            h1.WidthPercentage = 100;
            h1.HeaderRows = 0;
            h1.DefaultCell.Padding = 0f;
            h1.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            h1.DefaultCell.BorderWidth = 0f;
            h1.DefaultCell.BorderWidthBottom = 0f;
            h1.DefaultCell.BorderColor = new Color(0, 0, 0);
            h1.DefaultCell.NoWrap = true;
            PdfPCell h1csPad = new PdfPCell(new Phrase("".PadRight(1)));
            h1csPad.Border = Rectangle.NO_BORDER;

            // job code
            string jobCode = "";
            // The job-code suffix is appended only when JobCode is not equal to the empty string.
            if (_job.JobCode != "") jobCode = Properties.Resources.JobCodeColon + _job.JobCode;
            PdfPCell titleCell = new PdfPCell(new Phrase(Properties.Resources.CuttingList + jobCode, _fontH5Title));
            titleCell.Border = Rectangle.NO_BORDER;
            titleCell.Colspan = 7;
            titleCell.HorizontalAlignment = Element.ALIGN_CENTER;
            titleCell.NoWrap = true;
            h1.AddCell(titleCell);

            // Eight pads, not seven: seven fill the blank row and the eighth becomes column 0 of
            // the next row. Each following group of seven cells therefore starts in column 1 and
            // ends with the pad that opens the next row.
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);

            // Trace: the client name lands in column 1 and the empty phrase in column 5, and the
            // group's last pad becomes column 0 of the job-reference row.
            h1.AddCell(new Phrase(Properties.Resources.ClientName + " " + _job.ClientName, _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(new Phrase("", _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);

            h1.AddCell(new Phrase(Properties.Resources.JobReference + " " + _job.JobReference, _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            // The sheet count is the number of optimized sheets, while the pieces line below
            // counts job pieces, not their quantities.
            h1.AddCell(new Phrase(Properties.Resources.TotalSheets + " " + _optimizedSheets.Count().ToString(), _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);

            h1.AddCell(new Phrase(Properties.Resources.DateRequired + " " + _job.JobDateRequired.ToShortDateString(), _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);
            h1.AddCell(new Phrase(Properties.Resources.JobPieces + " " + _job.Pieces.Count.ToString(), _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);

            h1.AddCell(new Phrase(Properties.Resources.PhoneNumber + " " + _job.ClientPhone, _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(new Phrase("", _fontH7));
            h1.AddCell(h1csPad);
            // Unused utilization is a fraction, turned into a percentage rounded to two places;
            // for example, 0.08716 gives 8.72.
            h1.AddCell(new Phrase(Properties.Resources.JobWastage + " " + Math.Round(_optimizeController.UtilizationUnused * 100, 2) + Properties.Resources.PercentSymbol, _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(h1csPad);

            h1.AddCell(new Phrase(Properties.Resources.FaxNumber + " " + _job.ClientFax, _fontH7));
            h1.AddCell(h1csPad);
            h1.AddCell(new Phrase("", _fontH7));
            h1.AddCell(h1csPad);
            // This group has only six cells because it starts at column 1 and its last pad fills
            // column 6, which completes the final row exactly.
            h1.AddCell(new Phrase(Properties.Resources.JobCutLength + " " + UnitMeasure.ConvertBaseMeasureToString(_totalCutLength), _fontH7));
            h1.AddCell(h1csPad);

            return h1;
        }

        #endregion
    }
}
