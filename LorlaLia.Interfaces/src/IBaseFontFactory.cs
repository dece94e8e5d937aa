/*
 * Declares a Load call for fonts and a lookup returning an iTextSharp BaseFont for given text.
 */
using iTextSharp.text.pdf;

namespace LorlaLia.Interfaces
{
    public interface IBaseFontFactory
    {
        BaseFont GetBaseFont(string text);

        void Load();
    }
}
