/*
 * Thin wrappers that create iText paragraphs with the default font, a given Font, or a font looked
 * up by name and size.
 */
using iTextSharp.text;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
    public class ParagraphFactory : IParagraphFactory
    {
        public ParagraphFactory()
        {
        }

        public Paragraph Create(string text)
        {
            return new Paragraph(text);
        }

        public Paragraph Create(string text, Font font)
        {
            return new Paragraph(text, font);
        }

        public Paragraph Create(string text, string fontName, float fontSize)
        {
            // FontFactory.GetFont resolves the font by its registered name.
            var paragraph = new Paragraph(text, FontFactory.GetFont(fontName, fontSize));

            return paragraph;
        }
    }
}
