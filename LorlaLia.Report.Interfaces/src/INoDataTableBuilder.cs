using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    /// <summary>
    /// Builds the table a report shows when it has no data.
    /// </summary>
    public interface INoDataTableBuilder
    {
        PdfPTable Build();
    }
}
