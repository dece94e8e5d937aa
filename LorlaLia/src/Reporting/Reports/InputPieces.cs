/*
 * Builds the body of an A4 job report as iTextSharp tables: a boxed summary of client details and
 * job totals, followed by a bordered table with one row per piece. CreateContent is the entry
 * point. It first sums the cut length of every optimized sheet into a field, then adds the
 * summary, whose last value reads that sum, and then the piece list. The job supplies the client
 * data and pieces, the sheet list supplies the sheet count and cut length, and the optimize
 * controller supplies the wastage ratio. The report draws no page header and a boxed, centred
 * footer line.
 */
using System;
using System.Collections.Generic;
using LorlaLia.Properties;
using LorlaLiaCommon;
using LorlaLiaCommon.Measurements;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Optimize;
using System.Linq;

namespace LorlaLia.Reporting.Reports
{
    public class InputPieces : ReportBase
    {
        private IJob m_job;
        private List<OptimizedSheet> m_optimizedSheets;
        private IOptimizeController m_optimizeController;
        /// <summary>
        /// Sum of CutLength over all optimized sheets, in the base unit that UnitMeasure converts
        /// for display. It stays zero until CreateContent runs its loop, so the summary must be
        /// built after that loop.
        /// </summary>
        private double m_nTotalCutLength = 0.0;
        /// <summary>
        /// Regular 8 pt weight, since no style flag is passed; used for piece rows and summary
        /// values. Font.UNDEFINED leaves the family to iTextSharp's default.
        /// </summary>
        private Font m_fontDetailBold = new Font(Font.UNDEFINED, 8); // Less priority labels for fields
        private Font m_fontBold = new Font(Font.UNDEFINED, 8, Font.BOLD); // More priority labels for fields
        private Font m_fontTotalsBold = new Font(Font.UNDEFINED, 16, Font.BOLD); // Totals for the current Plan
        
        /// <summary>
        /// InputPiece report constructor
        /// </summary>
        /// <param name="job"></param>
        /// <param name="optimizedSheets"></param>
        public InputPieces(IJob job, List<OptimizedSheet> optimizedSheets, IOptimizeController optimizeController)
        {
            // A4 is 595 by 842 points, so with 40 pt margins on every side the printable area is
            // 515 by 762 points.
            PageSize = iTextSharp.text.PageSize.A4;
            MarginBottom = 40;
            MarginTop = 40;
            MarginLeft = 40;
            MarginRight = 40;

            m_job = job;
            m_optimizedSheets = optimizedSheets;
            m_optimizeController = optimizeController;

            StartOnNewPage = true;
        }

        /// <summary>
        /// Creates the input pieces report.
        /// 
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="writer">The writer.</param>
        internal override void CreateContent(Document document, PdfWriter writer)
        {
            // The total must be complete before BuildTotalsTable runs, because the last summary
            // value prints it; for sheets with cut lengths 1200 and 850 the summary shows 2050,
            // converted to the display unit.
            foreach(OptimizedSheet tmpSheet in m_optimizedSheets)
            {
                m_nTotalCutLength += tmpSheet.CutLength;
            }
            document.Add(BuildTotalsTable(writer.DirectContent, document));
            document.Add(BuildItemList(writer.DirectContent));
        }

        /// <summary>
        /// This report has no pdf header.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        internal override PdfPTable BuildPdfHeader(Document document, PdfWriter writer)
        {
            return null;
        }

        /// <summary>
        /// Builds the pdf footer.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        internal override PdfPTable BuildPdfFooter(Document document, PdfWriter writer)
        {
            // Create table
            PdfPTable  footerTbl = new PdfPTable(1);

            // Create cell and set content
            PdfPCell cell = new PdfPCell(new Phrase(Resources.GeneratedUsingLorlaLia, m_fontBold));
            cell.Colspan = 3;
            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            // Borders on all four sides draw a box round the footer text, and NoWrap keeps it on
            // one line.
            cell.BorderWidthLeft = 0.5f;
            cell.BorderWidthRight = 0.5f;
            cell.BorderWidthTop = 0.5f;
            cell.BorderWidthBottom = 0.5f;
            cell.PaddingTop = 0f;
            cell.NoWrap = true;

            // Add cell to table
            footerTbl.AddCell(cell);

            // Wrap the footer table in a table spanning the page width
            PdfPTable dataTbl2 = new PdfPTable(1);
            // Absolute width is the page width less the document's side margins, which is 515
            // points for A4 with 40 pt margins, so the footer lines up with the body.
            dataTbl2.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            dataTbl2.HeaderRows = 0;
            dataTbl2.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            PdfPCell col = new PdfPCell(footerTbl);
            col.Border = PdfPCell.NO_BORDER;

            dataTbl2.AddCell(col);

            return dataTbl2;
        }

        /// <summary>
        /// Builds the item list.
        /// This creates the table of the input pices
        /// </summary>
        /// <param name="cb">The cb.</param>
        /// <returns></returns>
        public PdfPTable BuildItemList(PdfContentByte cb)
        {
            // create a table to hold the input pieces
            int ColWidths = 9;
            // Nine columns: code, material, length, width, quantity, edging, holes, grooves and
            // notes.
            PdfPTable dataTbl = new PdfPTable(ColWidths);
            // Relative widths summing to 100, so each is a share of the page width: edging and
            // notes take 20% each, quantity and holes 5% each, the rest 10%.
            float[] widths = new[] { 10f, 10f, 10f, 10f, 5f, 20f, 5f, 10f, 20f };
            dataTbl.SetWidths(widths);
            dataTbl.WidthPercentage = 100;
            // The first three rows repeat at the top of each page when the list runs over several
            // pages, so adding or removing a row above the first piece changes what repeats.
            dataTbl.HeaderRows = 3;
            dataTbl.DefaultCell.PaddingBottom = 5f;
            dataTbl.DefaultCell.HorizontalAlignment = 1;
            dataTbl.DefaultCell.BorderWidth = 0f;
            dataTbl.DefaultCell.PaddingTop = 0f;
            dataTbl.DefaultCell.BorderWidthBottom = 0f;
            // Cells added as plain phrases inherit these defaults: only a 0.5 pt top border, which
            // draws a rule above every row, and no side padding.
            dataTbl.DefaultCell.BorderWidthTop = 0.5f;
            dataTbl.DefaultCell.PaddingLeft = 0f;
            dataTbl.DefaultCell.PaddingRight = 0f;
            dataTbl.DefaultCell.BorderColor = new Color(0, 0, 0); // Black
            dataTbl.DefaultCell.NoWrap = true;

            // table header
            PdfPCell emptyCell = new PdfPCell(new Phrase(string.Empty));
            // Spans all nine columns with no border, giving a blank spacer row.
            emptyCell.Border = 0;
            emptyCell.Colspan = 9;

            PdfPCell cell = new PdfPCell(new Phrase(Resources.InputPieces, m_fontBold));
            cell.Colspan = 1;
            cell.PaddingTop = 0f;
            cell.BorderWidthRight = 0f;
            cell.BorderWidthTop = 0f;
            cell.BorderWidthLeft = 0f;
            cell.BorderWidthBottom = 0f;
            cell.NoWrap = true;

            // Add Empty cell first
            dataTbl.AddCell(emptyCell);
            dataTbl.AddCell(cell);
            dataTbl.AddCell(emptyCell);

            // The code column carries a left border and the notes column a right border, so
            // together with the top rules each row is boxed on its outer edges only.
            PdfPCell cell1 = new PdfPCell(new Phrase(Resources.Code, m_fontBold));
            cell1.Colspan = 1;
            cell1.PaddingTop = 0f;
            cell1.BorderWidthRight = 0f;
            cell1.BorderWidthTop = 0.5f;
            cell1.BorderWidthLeft = 0.5f;
            cell1.BorderWidthBottom = 0f;
            cell1.NoWrap = true;

            PdfPCell cell2 = new PdfPCell(new Phrase(Resources.Notes, m_fontBold));
            cell2.Colspan = 1;
            cell2.PaddingTop = 0f;
            cell2.BorderWidthRight = 0.5f;
            cell2.BorderWidthTop = 0.5f;
            cell2.BorderWidthLeft = 0f;
            cell2.BorderWidthBottom = 0f;
            cell2.NoWrap = true;


            dataTbl.AddCell(cell1);
            dataTbl.AddCell(new Phrase(Resources.Material, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Length, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Width, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Qty, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Edging, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Holes, m_fontBold));
            dataTbl.AddCell(new Phrase(Resources.Grooves, m_fontBold));
            dataTbl.AddCell(cell2);

            // add pieces to table
            foreach (Piece piece in m_job.Pieces)
            {
                // One row per piece entry in the job's order; a piece with quantity 5 still gives
                // one row showing 5.
                PdfPCell cell3 = new PdfPCell(new Phrase(piece.Name, m_fontDetailBold));
                cell3.Colspan = 1;
                cell3.PaddingTop = 0f;
                cell3.BorderWidthRight = 0f;
                cell3.BorderWidthTop = 0.5f;
                cell3.BorderWidthLeft = 0.5f;
                cell3.BorderWidthBottom = 0f;
                cell3.NoWrap = true;

                PdfPCell cell4 = new PdfPCell(new Phrase(piece.Notes.ToString(), m_fontDetailBold));
                cell4.Colspan = 1;
                cell4.PaddingTop = 0f;
                cell4.BorderWidthRight = 0.5f;
                cell4.BorderWidthTop = 0.5f;
                cell4.BorderWidthLeft = 0f;
                cell4.BorderWidthBottom = 0f;
                cell4.NoWrap = true;

                dataTbl.AddCell(cell3);
                dataTbl.AddCell(new Phrase(piece.Material.Name.ToString(), m_fontDetailBold));
                // The adjusted height is printed under the Length heading and the adjusted width
                // under Width, both converted from the base unit to display text.
                dataTbl.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.AdjustedHeight), m_fontDetailBold));
                dataTbl.AddCell(new Phrase(UnitMeasure.ConvertBaseMeasureToString(piece.AdjustedWidth), m_fontDetailBold));
                dataTbl.AddCell(new Phrase(piece.Quantity.ToString(), m_fontDetailBold));
                dataTbl.AddCell(new Phrase(piece.EdgingDisplay.ToString(), m_fontDetailBold));
                dataTbl.AddCell(new Phrase(piece.Holes.ToString(), m_fontDetailBold));
                dataTbl.AddCell(new Phrase(piece.Groove.ToString(), m_fontDetailBold));
                dataTbl.AddCell(cell4);
            }

            // This adds a <hr> to the bottom of the report
            PdfPCell cell5 = new PdfPCell(new Phrase(""));
            // Spanning all nine columns with only a top border, this closes off the last piece
            // row, whose own cells draw no bottom border.
            cell5.Colspan = 9;
            cell5.PaddingTop = 0f;
            cell5.BorderWidthRight = 0f;
            cell5.BorderWidthTop = 0.5f;
            cell5.BorderWidthLeft = 0f;
            cell5.BorderWidthBottom = 0f;
            cell5.NoWrap = true;

            // add cell (empty) to bottom of report
            dataTbl.AddCell(cell5);

            return dataTbl;

        }

        // Code to build the totals section
        private PdfPTable BuildTotalsTable(PdfContentByte cb, Document document)
        { 
            // Table width total width
            int colWidth = 1;
            PdfPTable totalGroupTbl = new PdfPTable(colWidth);
            float[] widths = new[] { 100f };
            totalGroupTbl.SetWidths(widths);
            totalGroupTbl.WidthPercentage = 100;
            totalGroupTbl.HeaderRows = 0;
            totalGroupTbl.DefaultCell.Padding = 0f;
            totalGroupTbl.DefaultCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            totalGroupTbl.DefaultCell.VerticalAlignment = 4;
            totalGroupTbl.DefaultCell.BorderWidth = 0f; 
            totalGroupTbl.DefaultCell.BorderWidthBottom = 0f; 
            totalGroupTbl.DefaultCell.BorderColor = new Color(0, 0, 0); // Black

            // Table's empty cell
            PdfPCell emptyCell = new PdfPCell(new Phrase(""));
            emptyCell.Border = 0;
            emptyCell.BorderWidth = 0f; 

            // The summary table is nested in the wrapper's single cell, whose 0.5 pt border boxes
            // it and whose 10 pt top padding leaves space above the title.
            PdfPCell totaltblCell = new PdfPCell(BuildTotalsInfoTable(cb));
            totaltblCell.BorderWidth = 0.5f; 
            totaltblCell.Colspan = 0;
            totaltblCell.PaddingTop = 10f;
            totaltblCell.HorizontalAlignment = Element.ALIGN_CENTER;
            totalGroupTbl.AddCell(totaltblCell);

            return totalGroupTbl;
        }

        // Code to build the totals section
        private PdfPTable BuildBlankPlanTable()
        { 
            // Table width total width
            int colWidth = 1;
            // Same one-column, full-width wrapper layout as the totals table, but its only cell
            // holds the NoDataToDisplay text.
            PdfPTable totalGroupTbl = new PdfPTable(colWidth);
            float[] widths = new[] { 100f };
            totalGroupTbl.SetWidths(widths);
            totalGroupTbl.WidthPercentage = 100;
            totalGroupTbl.HeaderRows = 0;
            totalGroupTbl.DefaultCell.Padding = 0f;
            totalGroupTbl.DefaultCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            totalGroupTbl.DefaultCell.VerticalAlignment = 4;
            totalGroupTbl.DefaultCell.BorderWidth = 0f; 
            totalGroupTbl.DefaultCell.BorderWidthBottom = 0f; 
            totalGroupTbl.DefaultCell.BorderColor = new Color(0, 0, 0); // Black
            totalGroupTbl.DefaultCell.NoWrap = true;

            // Table's empty cell
            PdfPCell emptyCell = new PdfPCell(new Phrase("", m_fontDetailBold));
            emptyCell.Border = 0;
            emptyCell.BorderWidth = 0f; 

            // Add the no data cell
            totalGroupTbl.AddCell(new Phrase(Resources.NoDataToDisplay));
        
            return totalGroupTbl;
        }

        // Builds the Totals table display for the current plan
        private PdfPTable BuildTotalsInfoTable(PdfContentByte cb)
        { 
            int colWidth = 7;
            PdfPTable groupTotalDetailTbl = new PdfPTable(colWidth);

            // set the column percentage
            float[] widths = new[] { 5f, 26f, 5f, 26f, 5f, 28f, 5f };
            // The widths sum to 100: three text columns of 26%, 26% and 28%, with 5% gutters at
            // both edges and between them.
            groupTotalDetailTbl.SetWidths(widths);
            groupTotalDetailTbl.WidthPercentage = 100;
            groupTotalDetailTbl.HeaderRows = 0;
            groupTotalDetailTbl.DefaultCell.Padding = 0f;
            groupTotalDetailTbl.DefaultCell.HorizontalAlignment = 0;
            groupTotalDetailTbl.DefaultCell.BorderWidth = 0f; 
            groupTotalDetailTbl.DefaultCell.BorderWidthBottom = 0f; 
            groupTotalDetailTbl.DefaultCell.BorderColor = new Color(0, 0, 0); // Black
            groupTotalDetailTbl.DefaultCell.NoWrap = true;

            // Create table's empty cell without border
            PdfPCell cell1 = new PdfPCell(new Phrase(string.Empty));
            cell1.Border = 0;

            // Create table's empty cell with a border
            PdfPCell cellWBorder = new PdfPCell(new Phrase(string.Empty));
            cellWBorder.Border = 1;
            cellWBorder.BorderWidth = 1f; 

            string strJobCode = "";
            // The job code is appended only when it is not empty; for code J42 the title is the
            // InputItemList text followed by ": J42".
            if (m_job.JobCode != "")
            {
                strJobCode = ": " + m_job.JobCode;
            }

            // Title cell
            PdfPCell cellTitle = new PdfPCell(new Phrase(Resources.InputItemList + strJobCode, m_fontTotalsBold));
            cellTitle.Border = 0;
            cellTitle.Colspan = 7;
            cellTitle.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            cellTitle.NoWrap = true;

            // Add the title
            groupTotalDetailTbl.AddCell(cellTitle);

            // Add empty cell
            groupTotalDetailTbl.AddCell(cell1);
            // Cells fill the table row by row, seven per row, so the count of filler cells fixes
            // where each value lands. These eight give a blank second row plus the left gutter of
            // the third. Values then sit in columns two, four and six: client details on the left,
            // blanks in the middle and totals on the right. Adding or removing one cell shifts
            // every later value into another column.
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase(Resources.ClientName + ":  " + m_job.ClientName, m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase("", m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase(Resources.JobReference + ":  " + m_job.JobReference, m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            // Number of optimized sheets passed to the constructor.
            groupTotalDetailTbl.AddCell(new Phrase(Resources.TotalSheets + ":  " + m_optimizedSheets.Count().ToString(), m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase(Resources.DateRequired + ":  " + m_job.JobDateRequired.ToShortDateString(), m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            // Counts piece entries, not the sum of their quantities.
            groupTotalDetailTbl.AddCell(new Phrase(Resources.JobPieces + ":  " + m_job.Pieces.Count.ToString(), m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase(Resources.PhoneNumber + ":  " + m_job.ClientPhone, m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase("", m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            // UtilizationUnused is treated as a fraction: 0.18732 times 100 is 18.732, which
            // rounds to 18.73 and prints as 18.73%.
            groupTotalDetailTbl.AddCell(new Phrase(Resources.JobWastage + ":  " + Math.Round(m_optimizeController.UtilizationUnused * 100, 2) + "%", m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase(Resources.FaxNumber + ":  " + m_job.ClientFax, m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            groupTotalDetailTbl.AddCell(new Phrase("", m_fontDetailBold));
            groupTotalDetailTbl.AddCell(cell1);
            // Relies on CreateContent having summed the sheets' cut lengths first; without that
            // step this shows zero.
            groupTotalDetailTbl.AddCell(new Phrase(Resources.JobCutLength + ":  " + UnitMeasure.ConvertBaseMeasureToString(m_nTotalCutLength), m_fontDetailBold));
            // The final gutter completes the seventh row.
            groupTotalDetailTbl.AddCell(cell1);
            return groupTotalDetailTbl;
        }


    }
}
