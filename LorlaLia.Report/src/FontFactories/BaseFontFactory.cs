#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using iTextSharp.text.pdf;

using LorlaLia.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

#endregion

namespace LorlaLia.Report.FontFactories
{
    /// <summary>
    /// This class loads the pdf fonts as a report base font
    /// </summary>
    public class BaseFontFactory : IBaseFontFactory
    {
        private readonly IArialFontFactory _arialFontFactory;
        private readonly ICode2000FontFactory _code2000FontFactory;

        private BaseFont _code2000Font;
        private BaseFont _arial;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseFontFactory" /> class.
        /// </summary>
        /// <param name="arialFontFactory">Arial font factory.</param>
        /// <param name="code2000FontFactory">Code2000 font factory.</param>
        public BaseFontFactory(IArialFontFactory arialFontFactory, ICode2000FontFactory code2000FontFactory)
        {
            _arialFontFactory = arialFontFactory;
            _code2000FontFactory = code2000FontFactory;
        }

        /// <summary>
        /// Loads the font to use based on the text
        /// </summary>
        /// <param name="text">Text to check</param>
        /// <returns>Returns the specific font to use for this text</returns>
        public BaseFont GetBaseFont(string text)
        {
            // Throws if text is null; for an empty string the loop does nothing and Arial is
            // returned.
            foreach (var letter in text.ToCharArray())
            {
                // This tests whether the character lies in the Latin Extended Additional Unicode
                // block.
                if (Regex.IsMatch(letter.ToString(CultureInfo.InvariantCulture), @"\p{IsLatinExtendedAdditional}"))
                {
                    // Returns null if Load has not been called yet.
                    return _code2000Font;
                }
            }

            return _arial;
        }

        /// <summary>
        /// Loads the fonts
        /// </summary>
        public void Load()
        {
            // The individual factories must have run their own Load first, otherwise Get gives
            // back null fonts.
            _code2000Font = _code2000FontFactory.Get();
            _arial = _arialFontFactory.Get();
        }
    }
}
