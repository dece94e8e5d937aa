/*
 * Cell helpers for the label report. AddTextCell wraps text in a borderless cell padded by 5
 * points and sets its run direction only when the text runs right to left. The two static helpers
 * add an empty cell after the last index of a column or a group. The main-table builder appends
 * one label cell per call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Reports.LabelEdgA421Report
{
    public partial class LabelEdgA421
    {
        private void AddTextCell(
            string text,
            Font font,
            int horizontalAlignment,
            PdfPTable table,
            int colspan,
            bool isRightToLeft)
        {
            PdfPCell pdfPCell = new PdfPCell(_phraseFactory.Create(text, font));
            pdfPCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            pdfPCell.Colspan = colspan;
            // Padding is 5 points on every side, which counts inside the label cell's fixed
            // height.
            pdfPCell.Padding = 5;
            pdfPCell.HorizontalAlignment = horizontalAlignment;

            if (!_rightToLeftText.TextLeftToRight)
            {
                // This looks inverted: when the flag is true the cell runs left to right. The flag
                // is applied only to right-to-left text.
                pdfPCell.RunDirection = isRightToLeft
                                            ? PdfWriter.RUN_DIRECTION_LTR
                                            : PdfWriter.RUN_DIRECTION_RTL;
            }

            table.AddCell(pdfPCell);
        }

        private static void AddEmptyCellAtColumnEnd(long index, PdfPTable table)
        {
            // With _columnsInGroup 10, an empty cell follows indexes 9, 19, 29 and so on; a
            // negative index never matches, because its remainder cannot be 9.
            if (index % _columnsInGroup == _columnsInGroup - 1)
            {
                table.AddCell("");
            }
        }

        private static void AddEmptyCellAtGroupEnd(long index, PdfPTable table)
        {
            // The same rule for groups of 32 adds an empty cell after indexes 31, 63, 95 and so
            // on.
            if (index % _rowsInGroup == _rowsInGroup - 1)
            {
                table.AddCell("");
            }
        }

        private void BuildThePdfTableWhichIsTheMainPartOfTheReport(
            Document document,
            Font font,
            PdfWriter writer,
            PdfPTable outerPdfPTable,
            IOptimizedPanel optimizedPanel,
            IOptimizedSheet optimizedSheet,
            bool isFirstRow,
            bool nextRowIsMissing)
        {
            // Exactly one cell is added per call, and the outer table starts a new row after every
            // third cell.
            outerPdfPTable.AddCell(
                CreateLabelTable(
                    optimizedPanel,
                    optimizedSheet,
                    writer.DirectContent,
                    document,
                    isFirstRow,
                    nextRowIsMissing,
                    font));
        }
    }
}
