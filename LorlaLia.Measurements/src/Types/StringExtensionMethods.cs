/*
 * Checks text against a set of permitted characters and reports failure only by throwing
 * CharacterNotAllowedException. One check allows each permitted character any number of times; the
 * other lets each listed entry be used once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Measurements.Types
{
    public static class StringExtensionMethods
    {
        public static void ContainsOnlyTheFollowingCharactersMultipleTimes(this string input, IEnumerable<char> allowedCharacters)
        {
            // Collects every offending character, repeats included, so the message shows all of
            // them together; empty input passes.
            List<char> notAllowedCharacters = input.Where(c => !allowedCharacters.Contains(c)).Select(c => c).ToList();

            if (notAllowedCharacters.Any())
            {
                throw new CharacterNotAllowedException(string.Format("String contains characters that are not allowed, e.g.: '{0}'", new string(notAllowedCharacters.ToArray())));
            }
        }

        public static void ContainsOnlyTheFollowingCharactersAtMostOnce(this string input, IEnumerable<char> allowedCharacters, IEnumerable<char> ignoreCharacters = null)
        {
            List<char> charactersInAllowedCharacters = allowedCharacters.ToList();
            List<char> charactersInIgnoreCharacters = new List<char>();

            if (ignoreCharacters != null)
                charactersInIgnoreCharacters = ignoreCharacters.ToList();


            foreach (char c in input)
            {
                if (charactersInIgnoreCharacters.Contains(c))
                    continue;

                if (!charactersInAllowedCharacters.Contains(c))
                {
                    throw new CharacterNotAllowedException(string.Format("String contains characters that are not allowed, e.g.: '{0}'", c));
                }

                // Removing the matched entry uses it up: with allowed "0123456789/" the input
                // "1/2" passes, but "1/1" throws on the second '1'. Listing a character twice
                // allows it twice, and ignored characters are never counted.
                charactersInAllowedCharacters.Remove(c);
            }
        }
    }
}
