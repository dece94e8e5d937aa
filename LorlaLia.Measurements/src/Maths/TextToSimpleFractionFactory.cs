/*
 * Sends fraction text to one of two parsers after trimming it. Text containing a slash goes to the
 * division-symbol parser, which shares the SimpleFractionFactory passed in here; any other text
 * goes to the parser for text without a slash.
 */
using System;

namespace LorlaLia.Measurements.Maths
{
    public class TextToSimpleFractionFactory
    {
        private readonly TextWithDivisionSymbolToSimpleFractionFactory _textWithDivisionSymbolToSimpleFractionFactory;
        private readonly TextWithNoDivisionSymbolToSimpleFractionFactory _textWithNoDivisionSymbolToSimpleFractionFactory;

        public TextToSimpleFractionFactory(SimpleFractionFactory simpleFractionFactory)
        {
            _textWithDivisionSymbolToSimpleFractionFactory = new TextWithDivisionSymbolToSimpleFractionFactory(simpleFractionFactory);
            _textWithNoDivisionSymbolToSimpleFractionFactory = new TextWithNoDivisionSymbolToSimpleFractionFactory();
        }

        public SimpleFraction Create(string input)
        {
            string refinedInput = RemoveSuperfluousWords(input);

            // The trim matters here: " 1 3/4" would have its first space at index 0, be taken for
            // a plain fraction, and fail to parse "1 3" as a numerator.
            if (StringContainsDivisionSymbol(refinedInput))
            {
                return _textWithDivisionSymbolToSimpleFractionFactory.CreateSimpleFraction(refinedInput);
            }

            return _textWithNoDivisionSymbolToSimpleFractionFactory.CreateSimpleFraction(refinedInput);
        }

        private string RemoveSuperfluousWords(string input)
        {
            return input.Trim();
        }

        private static bool StringContainsDivisionSymbol(string input)
        {
            return input.Contains("/");
        }
    }
}
