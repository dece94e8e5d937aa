/*
 * Shortens text so it fits a given width in the given font and size, with a flag that marks
 * recursive calls.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportTextTrimmer
    {
        string TrimTextToFit(string text, BaseFont font, float fontSize, float width, bool recursiveCall);
    }
}
