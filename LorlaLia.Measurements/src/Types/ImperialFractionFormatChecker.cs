/*
 * Validates fractional imperial text such as 5'6 1/2" in three passes over three slices: the text
 * after the first foot mark, after the first slash, and after the first inch mark. Each slice ends
 * at the first character equal to the constant named space, which holds a newline, or at the end
 * of the text. A missing delimiter gives an empty slice.
 */
namespace LorlaLia.Measurements.Types
{
    using System.Collections.Generic;
    using System.Linq;
    using Services;

    public class ImperialFractionFormatChecker
    {
        private const char foot = '\'';
        private const char inch = '"';
        private const char space = '\n';
        private const char fraction = '/';

        public ImperialFractionFormatChecker()
        {
        }

        public void EnsureGoodImperialFractionFormat(string measurementText)
        {
            EnsureGoodFeetText(measurementText);
            EnsureGoodFractionsText(measurementText);
            EnsureGoodInchesText(measurementText);
        }

        /// <summary>
        /// After the slash only digits, spaces and the inch mark may appear, so the written form
        /// "1 / 2" reads back.
        /// </summary>
        private void EnsureGoodFractionsText(string measurementText)
        {
            var fractionsText = GetFractionsText(measurementText);

            fractionsText.ContainsOnlyTheFollowingCharactersMultipleTimes(new[] { inch, ' ' }.Concat(GetNumeric()));
        }

        private IEnumerable<char> GetNumeric()
        {
            return new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }

        void EnsureGoodFeetText(string measurementText)
        {
            var feet = GetFeetText(measurementText);
            // After the foot mark only slashes, inch marks, spaces and digits may appear, which
            // covers the whole inches, the space and the fraction in 6 1/2".
            feet.ContainsOnlyTheFollowingCharactersMultipleTimes(new[] { fraction, inch, ' ' }.Concat(GetNumeric()));
            // The slash and the inch mark go in the at-most-once set, with digits and space as the
            // second set, so one fraction per measurement is expected.
            feet.ContainsOnlyTheFollowingCharactersAtMostOnce(new[] { fraction, inch }, GetNumeric().Concat(new[] { ' ' }));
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

        private string GetFractionsText(string measurementText)
        {
            string text = measurementText;

            // For 5'6 1/2" this slice is 2"; the text before the slash is covered by the feet
            // check.
            string feet = new string(text.SkipWhile(c => c != fraction)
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
