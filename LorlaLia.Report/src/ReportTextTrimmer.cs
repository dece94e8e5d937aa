/*
 * Shortens text until its rendered width in the given font fits the column, appending the trimming
 * symbol whenever anything was cut.
 */
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public partial class ReportTextTrimmer : IReportTextTrimmer
    {
        public string TrimTextToFit(
            string text,
            BaseFont font,
            float fontSize,
            float width,
            bool recursiveCall)
        {
            text = text ?? string.Empty;

            var textLength = font.GetWidthPoint(text, fontSize);
            var calculatedWidthWithEllipsis = textLength + font.GetWidthPoint(TRIMMING_SYMBOL, fontSize);
            // The first call measures the bare text; recursive calls also count the symbol's
            // width.
            var sizeCalculation = recursiveCall ? calculatedWidthWithEllipsis : textLength;

            if (sizeCalculation > width && text.Length > 1)
            {
                // Removes two characters per step; for example, "abcde" becomes "abc" and is
                // measured again with the symbol. Trimming stops at one character even if that is
                // still too wide.
                text = text.Substring(0, (text.Length - 2));
                text = TrimTextToFit(text, font, fontSize, width, true);
            }
            else if (recursiveCall)
            {
                text = string.Concat(text, TRIMMING_SYMBOL);
            }

            return text;
        }
    }
}
