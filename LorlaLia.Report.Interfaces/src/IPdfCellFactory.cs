/*
 * Builds iTextSharp table cells, either from plain text or as a new cell based on a template cell
 * that holds a phrase, image, nested cell or nested table; one phrase overload also takes a column
 * span, and two parameterless methods return default cells.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IPdfCellFactory
    {
        PdfPCell Create(string text);

        PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase);

        PdfPCell CreateNewCell(PdfPCell cellTemplate, Phrase phrase, int ColSpan);

        PdfPCell CreateNewCell(PdfPCell cellTemplate, Image image);

        PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPCell pdfPCell);

        PdfPCell CreateNewCell(PdfPCell cellTemplate, PdfPTable pdfPTable);

        PdfPCell CreateDefaultCell();

        PdfPCell CreateDefaultCell2();
    }
}
