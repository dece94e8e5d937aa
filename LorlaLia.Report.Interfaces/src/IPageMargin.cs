/*
 * Holds the four page margins as settable floats, one per side, for laying out a report page.
 */
using iTextSharp.text;

namespace LorlaLia.Report.Interfaces
{
    public interface IPageMargin
    {
        float Left { get; set; }
        float Top { get; set; }
        float Right { get; set; }
        float Bottom { get; set; }
    }
}
