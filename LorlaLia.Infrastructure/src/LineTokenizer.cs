using System.Collections;
using System.Collections.Generic;
using System.Text;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    /// <summary>
    /// Splits one line into Value, Quote and Delimiter tokens in input order. Delimiter and quote
    /// characters are never part of a Value token. Example: a,"b" with quoted on gives Value a,
    /// Delimiter, Quote, Value b, Quote.
    /// </summary>
    public class LineTokenizer : IEnumerable<LineToken>
    {
        private readonly string _line;
        private readonly char _delimiter;
        private readonly char _quote;
        private readonly bool _quoted;

        public LineTokenizer(string line, char delimiter, char quote, bool quoted)
        {
            _line = line;
            _delimiter = delimiter;
            _quote = quote;
            _quoted = quoted;
        }

        /// <summary>
        /// Tokens are produced lazily, so each enumeration rescans the line. An empty line yields
        /// no tokens at all.
        /// </summary>
        public IEnumerator<LineToken> GetEnumerator()
        {
            var token = new StringBuilder();

            // Iterate through the characters in our line
            foreach (var character in _line)
            {
                // If we have found a quote character
                if (character == _quote)
                {
                    // If the parser is set to a handle the data in a quoted manner
                    if (_quoted)
                    {
                        // If we have some data, yield return it
                        if (token.Length > 0)
                        {
                            yield return new LineToken(LineTokenTypes.Value, token.ToString());
                            // Clears the builder for reuse without allocating a new one.
                            token.Length = 0;
                        }

                        // Return the quote token
                        yield return new LineToken(LineTokenTypes.Quote, character.ToString());
                    }
                    // With quoting off, the quote character is dropped entirely: it neither splits
                    // nor joins the data around it.
                    continue;
                }
                // Check to see if we have found a delimiter character
                else if (character == _delimiter)
                {
                    // If we have some data, yield return it
                    if (token.Length > 0)
                    {
                        // Delimiters inside quotes still split here. Two adjacent delimiters give
                        // two Delimiter tokens and no empty Value token between them.
                        yield return new LineToken(LineTokenTypes.Value, token.ToString());
                        token.Length = 0;
                    }

                    // Return the delimiter token
                    yield return new LineToken(LineTokenTypes.Delimiter, character.ToString());
                    continue;
                }

                // Add the character to the token container
                token.Append(character);
            }

            // Check to see if there is any data left in the token container
            if (token.Length > 0)
            {
                // return this little chunk
                yield return new LineToken(LineTokenTypes.Value, token.ToString());
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
