/*
 * Builds iTextSharp paragraphs from text, with a font given by name and size, given as a Font, or
 * not given at all.
 */
using iTextSharp.text;

namespace LorlaLia.Report.Interfaces
{
    public interface IParagraphFactory
    {
        Paragraph Create(string text, string fontName, float fontSize);

        Paragraph Create(string text, Font font);

        Paragraph Create(string text);
    }
}
