/*
 * Validates decimal imperial text, already massaged to hold an inch mark, by inspecting two
 * slices: one after the first foot mark and one after the first inch mark. Each slice runs up to
 * the first character equal to the constant named space, which holds a newline, or to the end of
 * the text.
 */
namespace LorlaLia.Measurements.Types
{
    using System.Collections.Generic;
    using System.Linq;
    using Services;

    public class ImperialDecimalFormatChecker
    {
        private const char foot = '\'';
        private const char decimalPoint = '.';
        private const char imperialSeparator = ',';
        private const char inch = '"';
        private const char space = '\n';

        public ImperialDecimalFormatChecker()
        {
        }

        public void EnsureGoodImperialDecimalFormat(string measurementText)
        {
            EnsureGoodFeetText(measurementText);
            EnsureGoodInchesText(measurementText);
        }

        private IEnumerable<char> GetNumeric()
        {
            return new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }

        void EnsureGoodFeetText(string measurementText)
        {
            var feet = GetFeetText(measurementText);
            // After the foot mark, only inch marks, spaces, decimal points, commas and digits may
            // appear; with no foot mark the slice is empty.
            feet.ContainsOnlyTheFollowingCharactersMultipleTimes(new[] { inch, ' ', decimalPoint, imperialSeparator }.Concat(GetNumeric()));
            // The inch mark, decimal point and comma go in the at-most-once set, with digits and
            // space passed as the second set.
            feet.ContainsOnlyTheFollowingCharactersAtMostOnce(new[] { inch, decimalPoint, imperialSeparator }, GetNumeric().Concat(new[] { ' ' }));
        }

        private string GetFeetText(string measurementText)
        {
            string text = measurementText;

            string feet = new string(text.SkipWhile(c => c != foot)
                .Skip(1)
                .TakeWhile(c => c != space)
                .ToArray());
            return feet;
        }

        private static void EnsureGoodInchesText(string measurementText)
        {
            string feetText = GetInchesText(measurementText);

            // Only spaces may follow the first inch mark.
            feetText.ContainsOnlyTheFollowingCharactersMultipleTimes(new[] { ' ' });
        }

        private static string GetInchesText(string measurementText)
        {
            string text = measurementText;

            return new string(text.SkipWhile(c => c != inch)
                                .Skip(1) // Skip the "
                                .TakeWhile(c => c != space)
                                .ToArray());
        }
    }


}
