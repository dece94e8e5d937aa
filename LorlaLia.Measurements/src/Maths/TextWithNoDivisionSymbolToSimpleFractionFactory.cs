/*
 * Turns whole-number text into a fraction over one, and gives zero over one for text that is not a
 * valid int.
 */
using System;

namespace LorlaLia.Measurements.Maths
{
    public class TextWithNoDivisionSymbolToSimpleFractionFactory
    {
        public SimpleFraction CreateSimpleFraction(string input)
        {
            // When TryParse fails, it leaves the out value at 0, so "3/4" or null gives 0/1, while
            // "12" gives 12/1.
            var output = Int32.TryParse(input, out var tryToParse) ? Int32.Parse(input) : tryToParse;
            return new SimpleFraction(output, 1);
        }
    }
}
