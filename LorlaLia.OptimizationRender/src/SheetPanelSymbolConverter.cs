/*
 * Turns a one-based number into spreadsheet-style column letters.
 */
using System;

namespace LorlaLia.OptimizationRender
{
    public static class SheetPanelSymbolConverter
    {
        public static string ConvertNumberToLetter(int number)
        {
            // 1 gives "A" and 26 gives "Z".
            if (number <= 26)
                return ((char)(number + 64)).ToString();
            // 27 gives "AA", 52 gives "AZ", 53 gives "BA".
            return ((Char)Math.Floor((number - 1) / 26.0 + 64)) + ((char)((number - 1) % 26 + 65)).ToString();
        }
    }
}
