/*
 * A named font that is loaded from an application font path, with Load reporting whether it
 * succeeded, and is then handed out as a BaseFont.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces.FontFactories
{
    public interface IReportFontFactory 
    {
        string FontName { get; }

        BaseFont Get();

        bool Load(string applicationFontPath);
    }
}
