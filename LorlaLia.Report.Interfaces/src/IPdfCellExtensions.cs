/*
 * Sets a table cell's padding and border width per side; the argument order is left, right, top,
 * bottom, not the usual top-first order.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IPdfCellExtensions 
    {
        void SetPadding(PdfPCell cell, float left, float right, float top, float bottom);

        void SetBorderWidth(PdfPCell cell, float left, float right, float top, float bottom);
    }
}
