/*
 * Creates iTextSharp tables from a column count, or also from a default cell, a run direction and
 * one width percentage per column.
 */
using System.Collections.Generic;
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IPdfTableFactory
    {
        PdfPTable Create(int numberOfColumns);

        PdfPTable Create(int numberOfColumns, PdfPCell defaultCell, bool runLeftToRight,
                         IEnumerable<float> columnWidthPercentages);
    }
}
