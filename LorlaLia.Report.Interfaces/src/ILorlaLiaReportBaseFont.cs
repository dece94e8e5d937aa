/*
 * Contract for creating an iTextSharp BaseFont from a font name, an encoding and an embedding
 * flag.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface ILorlaLiaReportBaseFont
    {
        BaseFont Create(string name, string encoding, bool embedded);
    }
}
