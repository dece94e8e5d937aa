/*
 * Applies padding and border widths to a cell. When text is not left-to-right, the left and right
 * values are swapped, so callers can pass them as reading-start and reading-end sides.
 */
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class PdfCellExtensions : IPdfCellExtensions {
        private IRightToLeftText rightToLeftText;

        public PdfCellExtensions(IRightToLeftText rightToLeftText) {
            this.rightToLeftText = rightToLeftText;
        }

        public void SetPadding(PdfPCell cell, float left, float right, float top, float bottom) {
            cell.PaddingLeft = left;
            cell.PaddingRight = right;
            cell.PaddingTop = top;
            cell.PaddingBottom = bottom;

            if (rightToLeftText.TextLeftToRight) {                
            } else {
                // For example, left 5 and right 1 in right-to-left layout give PaddingLeft 1 and
                // PaddingRight 5.
                cell.PaddingLeft = right;
                cell.PaddingRight = left;
            }
        }

        public void SetBorderWidth(PdfPCell cell, float left, float right, float top, float bottom) {
            cell.BorderWidthRight = right;
            cell.BorderWidthLeft = left;
            cell.BorderWidthTop = top;
            cell.BorderWidthBottom = bottom;
            if (rightToLeftText.TextLeftToRight){
            } else {
                // Border widths mirror the same way as padding, with top and bottom unchanged.
                cell.BorderWidthRight = left;
                cell.BorderWidthLeft = right;
            }
        }
    }
}
