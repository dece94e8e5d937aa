/*
 * Builds iTextSharp phrases from text, with or without an explicit font.
 */
using iTextSharp.text;
using iTextSharp.text.pdf.draw;

namespace LorlaLia.Report.Interfaces
{
    public interface IPhraseFactory 
    {
        Phrase Create(string value);

        Phrase Create(string text, Font font);
    }
}
