/*
 * Parses slash fractions, optionally led by a whole number and a space, into one numerator over a
 * denominator. Mixed input is split at the first space and the slash, passed through Fraction,
 * which reduces it, and merged back by SimpleFractionFactory; plain input goes straight to
 * SimpleFraction as parsed.
 */
using System;
using System.Linq;

namespace LorlaLia.Measurements.Maths
{
    public class TextWithDivisionSymbolToSimpleFractionFactory
    {
        private readonly SimpleFractionFactory _simpleFractionFactory;

        public TextWithDivisionSymbolToSimpleFractionFactory(SimpleFractionFactory simpleFractionFactory)
        {
            _simpleFractionFactory = simpleFractionFactory;
        }

        public SimpleFraction CreateSimpleFraction(string input)
        {
            // The input must hold a slash; a space before it at an index above 0 marks a whole
            // number, so "1 3/4" goes through Fraction and "3/4" or "3 / 4" does not.
            if (StringContainsWholeNumber(input))
            {
                Fraction fraction = GetFractionFromInput(input);
                return _simpleFractionFactory.Create(fraction);
            }

            return CreateWithNoWholeNumber(input);
        }

        private Fraction GetFractionFromInput(string input)
        {
            string wholeNumber = new string(input.TakeWhile(c => c != ' ').ToArray());
            string numerator = new string(input.SkipWhile(c => c != ' ').SkipWhile(c => c == ' ').TakeWhile(c => c != '/').ToArray());
            // The denominator is read from after the first slash up to a newline. For "1 2/4" this
            // gives 1, 2 and 4, and Fraction reduces 6/4 to 1 1/2, which is returned as 3/2.
            string denom = new string(input.SkipWhile(c => c != '/').Skip(1).TakeWhile(c => c != '\n').ToArray());
            
            // Int32.Parse throws FormatException on an empty or non-numeric part and
            // OverflowException outside the int range.
            int wholeNumberAsInt = Int32.Parse(wholeNumber);
            int numeratorAsInt = Int32.Parse(numerator);
            int denominatorAsInt = Int32.Parse(denom);

            return new Fraction(wholeNumberAsInt, numeratorAsInt, denominatorAsInt);
        }

        private bool StringContainsWholeNumber(string input)
        {
            string inputWithoutDivisionSymbol = GetFirstPartOfStringUntilSlash(input);
            return inputWithoutDivisionSymbol.TrimEnd().IndexOf(" ", StringComparison.Ordinal) > 0;
        }

        private static string GetFirstPartOfStringUntilSlash(string input)
        {
            int indexOfFirstSlash = GetIndexOfFirstSlash(input);

            // Relies on the caller's guarantee of a slash, since IndexOf returns -1 without one
            // and Substring then throws.
            return input.Substring(0, indexOfFirstSlash);
        }

        private SimpleFraction CreateWithNoWholeNumber(string input)
        {
            string numerator = new string(input.TakeWhile(c => c != '/').ToArray());
            string denom = new string(input.SkipWhile(c => c != '/').Skip(1).TakeWhile(c => c != '\n').ToArray());

            int numeratorAsInt = Int32.Parse(numerator);
            int denominatorAsInt = Int32.Parse(denom);

            return new SimpleFraction(numeratorAsInt, denominatorAsInt);
        }

        private static int GetIndexOfFirstSlash(string input)
        {
            return input.IndexOf("/", StringComparison.Ordinal);
        }
    }
}
