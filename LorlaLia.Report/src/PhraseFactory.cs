/*
 * Turns text into iTextSharp phrases with a font fallback. Each character is set in the first font
 * in the selector that has a glyph for it, and Code2000 is the second choice for characters the
 * primary font lacks. Both base fonts are loaded once in the constructor and shared by every call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Report
{
	public class PhraseFactory : IPhraseFactory
	{
		private readonly IArialFontFactory _arialFontFactory;

		private readonly ICode2000FontFactory _code2000FontFactory;

		private readonly BaseFont arialBaseFont;

		private readonly BaseFont code2000BaseFont;

		public PhraseFactory(IArialFontFactory arialFontFactory, ICode2000FontFactory code2000FontFactory)
		{
			_arialFontFactory = arialFontFactory;
			_code2000FontFactory = code2000FontFactory;
			code2000BaseFont = _code2000FontFactory.Get();
			arialBaseFont = _arialFontFactory.Get();
		}

		public Phrase Create(string text, Font font)
		{
			FontSelector fontSelector = new FontSelector();
			fontSelector.AddFont(font);
			// The fallback font takes the caller's font size so mixed-font runs line up.
			fontSelector.AddFont(new Font(code2000BaseFont, font.Size));
			// Null text is treated as empty and yields an empty phrase.
			return fontSelector.Process(text ?? "");
		}

		public Phrase Create(string text)
		{
			FontSelector fontSelector = new FontSelector();
			// No size is given here, so both fonts use iTextSharp's default size.
			fontSelector.AddFont(new Font(arialBaseFont));
			fontSelector.AddFont(new Font(code2000BaseFont));
			return fontSelector.Process(text ?? "");
		}
	}
}
